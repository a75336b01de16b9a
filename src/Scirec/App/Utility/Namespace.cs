// Declares the namespace, which holds no type yet: JobGoalDisplay and JobWinningAttrDisplay import it without using a type of it.
namespace Scirec.App.Utility
{
}
