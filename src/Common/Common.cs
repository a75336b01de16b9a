// The namespace Common that several hospital pages import (using Common;); none of their types lives here.
namespace Common
{
}
