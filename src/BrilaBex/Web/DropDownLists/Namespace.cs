// Declares the namespace, which holds no type yet: Job/JobRespDelete and Job/JobResponsibilityDelete import it without using a type of it.
namespace BrilaBex.Web.DropDownLists
{
}
