/*
 * Names list views as bit flags, so one value can hold several views.
 */
using System;

namespace Veldeno.twittoo
{
    /// <summary>
    /// Each member is a distinct power of two, so Timeline | Mentions gives 3 without clashing.
    /// </summary>
    [Flags]
    enum FormView
    {
        Timeline = 1,
        Mentions = 2,
        DirectsReceived = 4,
        DirectsSent = 8,
        RetweetsToYou = 16,
        RetweetsByYou = 32,
        RetweetsOfYou = 64,
        FriendsFollowers = 128,
        FriendsFollowing = 256
    }
}
