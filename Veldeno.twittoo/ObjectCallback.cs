/*
 * Delegate type for void methods that take two untyped object arguments.
 */
namespace Veldeno.twittoo
{
    delegate void ObjectCallback(object obj1, object obj2);
}
