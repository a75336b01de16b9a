// Declares the namespace, which holds no type yet: MappedJobTitles imports it without using a type of it.
namespace Brilabex.Admin.Framework.AbstractClasses
{
}
