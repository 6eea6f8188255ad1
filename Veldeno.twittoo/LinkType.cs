/*
 * Kinds of link, numbered from 0 in declared order, User first.
 */
namespace Veldeno.twittoo
{
    enum LinkType
    {
        User,
        Link,
        Hashtag,
        Status
    }
}
