/*
 * Builds one display sentence for a batch of notifications that share an activity. The constructor
 * records the latest activity time and each distinct object involved, then picks a sentence
 * template for the activity. Most templates begin with SummarizeObjects, which names up to three
 * objects as link tokens and folds the rest into a single "N other ..." token whose ids go into
 * ObjectList. GetLink produces the tokens. The private dictionary and counter are working state
 * for construction and are excluded from serialization.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class NotificationSummary
    {
        /// <summary>
        /// Distinct object ids mapped to the first name seen for each; filled by the constructor
        /// and read by SummarizeObjects.
        /// </summary>
        [NonSerialized]
        private Dictionary<int, string> _objects;

        /// <summary>
        /// Number of tokens the last SummarizeObjects call produced, counting the "others" token as
        /// one. The templates read it to choose "is"/"are" and "its"/"their", so it only means
        /// something after SummarizeObjects has run.
        /// </summary>
        [NonSerialized]
        private int _linkedObjectCount;

        /// <summary>
        /// Creates a summary of the given notifications.
        /// </summary>
        /// <param name="notificationActivity">The type of activity being summarized.</param>
        /// <param name="notifications">The notifications of the same type to be summarized.</param>
        public NotificationSummary(NotificationActivity notificationActivity, List<Notification> notifications)
        {
            // The list must hold at least one notification: a null list throws in the loop, and an
            // empty one throws at notifications[0] below.
            this.NotificationActivity = notificationActivity;
            // MinValue lets the first notification's time win. ActivityTime is copied unchanged,
            // with no conversion to UTC.
            this.UTCLastUpdate = DateTime.MinValue;
            _objects = new Dictionary<int, string>();
            this.ObjectList = new List<int>();

            // scan the notifications list for the most recent update timestamp, and the source of notifications
            foreach (Notification notification in notifications)
            {
                if (notification.ActivityTime.CompareTo(this.UTCLastUpdate) > 0)
                {
                    this.UTCLastUpdate = notification.ActivityTime;
                }

                int sourceObjectId;
                string sourceObjectName;
                // For asset-change activities the object to name is the affected asset in the
                // target fields, not whoever caused the change.
                if (notification.Activity == NotificationActivity.ChangeFollowedAsset
                    || notification.Activity == NotificationActivity.ChangeAssetOwner
                    || notification.Activity == NotificationActivity.ChangeAssetNotOwner)
                {
                    sourceObjectId = notification.TargetId;
                    sourceObjectName = notification.TargetName;
                }
                else
                {
                    sourceObjectId = notification.SourceId;
                    sourceObjectName = notification.SourceName;
                }

                // Repeated ids are counted once and keep the first name, so a user who posted
                // three times appears once.
                if (!_objects.ContainsKey(sourceObjectId))
                {
                    _objects.Add(sourceObjectId, sourceObjectName);
                }
            }

            Notification notificationSample = notifications[0]; // this works since all the notifications have the same activity, dest id and dest type
            StringBuilder notificationText = new StringBuilder();
            // The noun used in the "others" token; asset activities switch it to "assets" before
            // calling SummarizeObjects.
            string objectDescription = "people";
            switch (notificationActivity)
            {
                case NotificationActivity.AcceptInvitation:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.Append(" accepted your invitation to join the Melretro Newsfeed.");
                    break;
                case NotificationActivity.FollowsYou:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // Example: sources A, B, C and D give "A, B and 2 other people are now
                    // following you." because three tokens were produced.
                    notificationText.AppendFormat(" {0} now following you.", (_linkedObjectCount == 1 ? "is" : "are"));
                    break;
                case NotificationActivity.FollowsAssetYouOwn:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // Links the owned asset by TargetId, with TargetName as the display text.
                    notificationText.AppendFormat(" {0} now following your {1}.", (_linkedObjectCount == 1 ? "is" : "are"), GetLink(LinkType.Wall, notificationSample.TargetId, notificationSample.TargetName));
                    break;
                case NotificationActivity.PostOnYourWall:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // The wall link uses TargetId here, while the comment and mention templates
                    // use WallId.
                    notificationText.AppendFormat(" posted on your {0}.", GetLink(LinkType.Wall, notificationSample.TargetId, "Wall"));
                    break;
                case NotificationActivity.CommentOnYourWall:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // Links the post by PostId and the wall by WallId. A null id formats as empty,
                    // for example "@[:Wall]".
                    notificationText.AppendFormat(" commented on a {0} on your {1}.", GetLink(LinkType.Post, notificationSample.PostId, "post"), GetLink(LinkType.Wall, notificationSample.WallId, "Wall"));
                    break;
                case NotificationActivity.PostOnWallYouOwn:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // WallName is plain text; only the word Wall becomes a link.
                    notificationText.AppendFormat(" posted on your {0}'s {1}.", notificationSample.WallName, GetLink(LinkType.Wall, notificationSample.WallId, "Wall"));
                    break;
                case NotificationActivity.CommentOnWallYouOwn:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.AppendFormat(" commented on a {0} on your {1}'s {2}.", 
                                                    GetLink(LinkType.Post, notificationSample.PostId, "story"),
                                                    notificationSample.WallName,
                                                    GetLink(LinkType.Wall, notificationSample.WallId, "Wall"));
                    break;
                case NotificationActivity.CommentOnYourPost:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // Says "status" when the target is the recipient, otherwise "post".
                    notificationText.AppendFormat(" commented on your {0}.", GetLink(LinkType.Post, notificationSample.PostId, 
                        (notificationSample.TargetId == notificationSample.RecipientId ? "status" : "post")));
                    break;
                case NotificationActivity.CommentAfterYou:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // Uses "your" when the target is the recipient, otherwise the wall owner's
                    // name with "'s".
                    notificationText.AppendFormat(" also commented on a {0} on {1} {2}.", GetLink(LinkType.Post, notificationSample.PostId, "story"),
                        (notificationSample.TargetId == notificationSample.RecipientId ? "your" : notificationSample.WallName + "'s"),
                        GetLink(LinkType.Wall, notificationSample.WallId, "Wall"));
                    break;
                case NotificationActivity.CommentOnLikedPost:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.AppendFormat(" commented on a {0} you like.", GetLink(LinkType.Post, notificationSample.PostId, "story"));
                    break;
                case NotificationActivity.CommentOnBookmarkedPost:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.AppendFormat(" commented on a {0} you bookmarked.", GetLink(LinkType.Post, notificationSample.PostId, "story"));
                    break;
                case NotificationActivity.LikesComment:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // With a comment id the text reads "your comment in a post", otherwise "your
                    // post".
                    notificationText.AppendFormat(" liked your {0}.", ((notificationSample.CommentId.HasValue ? "comment in a " : string.Empty) + GetLink(LinkType.Post, notificationSample.PostId, "post")));
                    break;
                case NotificationActivity.MentionedInPost:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.AppendFormat(" mentioned you in a {0}.", ((notificationSample.CommentId.HasValue ? "comment in a " : string.Empty) + GetLink(LinkType.Post, notificationSample.PostId, "post")));
                    break;
                case NotificationActivity.MentionedOwnedAsset:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // The comment form adds a separate "comment" word and links the post as
                    // "story", while the other form links it as "post".
                    if (notificationSample.CommentId.HasValue)
                        notificationText.AppendFormat(" mentioned your {0} in a {1} on a {2} on {3} {4}.", 
                            GetLink(LinkType.Wall, notificationSample.TargetId, notificationSample.TargetName),
                            "comment",
                            GetLink(LinkType.Post, notificationSample.PostId, "story"),
                            (notificationSample.TargetId == notificationSample.RecipientId ? "your" : notificationSample.WallName + "'s"),
                            GetLink(LinkType.Wall, notificationSample.WallId, "Wall"));
                    else
                        notificationText.AppendFormat(" mentioned your {0} in a {1} on {2} {3}.", 
                            GetLink(LinkType.Wall, notificationSample.TargetId, notificationSample.TargetName),
                            GetLink(LinkType.Post, notificationSample.PostId, "post"),
                            (notificationSample.TargetId == notificationSample.RecipientId ? "your" : notificationSample.WallName + "'s"),
                            GetLink(LinkType.Wall, notificationSample.WallId, "Wall"));
                    break;
                case NotificationActivity.CommentMentionedStory:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.AppendFormat(" commented on a {0} where you were mentioned.", GetLink(LinkType.Post, notificationSample.PostId, "post"));
                    break;
                case NotificationActivity.AppUpdateStatus:
                    objectDescription = "assets";
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    // A single asset links its status to its wall; several get the plain word
                    // "statuses" with no link.
                    notificationText.AppendFormat(" updated {0} {1}.", (_linkedObjectCount == 1 ? "its" : "their"), (_linkedObjectCount == 1 ? GetLink(LinkType.Wall, notificationSample.WallId, "status") : "statuses"));
                    break;
                case NotificationActivity.AppUpdateBookmarkedStory:
                    objectDescription = "assets";
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.AppendFormat(" updated a {0} you bookmarked.", GetLink(LinkType.Post, notificationSample.PostId, "status"));
                    break;
                case NotificationActivity.ChangeFollowedUser:
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.Append(" changed profile settings.");
                    break;
                case NotificationActivity.ChangeFollowedAsset:
                    objectDescription = "assets";
                    notificationText.Append(SummarizeObjects(LinkType.Wall, objectDescription));
                    notificationText.Append("'s profile settings were changed.");
                    break;
                case NotificationActivity.ChangeAssetOwner:
                    // Owner changes skip SummarizeObjects and name only the target asset. The
                    // collected sources are not shown, and _linkedObjectCount stays 0.
                    notificationText.AppendFormat("The owner of {0} changed.", GetLink(LinkType.Wall, notificationSample.TargetId, notificationSample.TargetName));
                    break;
                case NotificationActivity.ChangeAssetNotOwner:
                    notificationText.AppendFormat("The owner of {0} changed.", GetLink(LinkType.Wall, notificationSample.TargetId, notificationSample.TargetName));
                    break;
                default:
                    // Activities without a template get a fixed generic sentence.
                    notificationText.Append("Some activity happened");
                    break;
            }
            this.Text = notificationText.ToString();
        }

        /// <summary>
        /// Prepares the display string for the notification and links each object.
        /// </summary>
        /// <param name="linkType">The type of link (Wall or Post).</param>
        /// <param name="objectType">The type of object displayed in the link.</param>
        /// <returns></returns>
        private string SummarizeObjects(LinkType linkType, string objectType)
        {
            // Up to three objects are named; with more, two are named and the rest become one
            // "others" token. Examples: [A] gives "A", [A,B] gives "A and B", [A,B,C] gives "A, B
            // and C", and [A..E] gives "A, B and 3 other people", with C, D and E in ObjectList.
            const int MAX_OBJECTS = 3;
            StringBuilder objectList = new StringBuilder();
            bool objectListJustShown = false;
            // Reset so the count reflects only this call.
            _linkedObjectCount = 0;
            foreach (KeyValuePair<int, string> item in _objects)
            {
                if (_linkedObjectCount < MAX_OBJECTS - 1 // need at least one more item before the ', and #'
                    || _objects.Count == MAX_OBJECTS) // or if there are only the max number of objects, don't worry about a list
                {
                    if (_linkedObjectCount > 0) // first object shouldn't have any punctuation
                    {
                        if (_linkedObjectCount == _objects.Count - 1) // last object uses ' and ' instead of ',' 
                        {
                            objectList.Append(" and ");
                        }
                        else
                        {
                            objectList.Append(", ");
                        }
                    }

                    objectList.Append(GetLink(linkType, item.Key, item.Value));
                    // Counts each named object; this counter both limits naming and decides
                    // between ", " and " and ".
                    _linkedObjectCount++;
                }
                else
                {
                    // Only the first overflow item emits the token; later ones are just added to
                    // ObjectList.
                    if (!objectListJustShown)
                    {
                        objectList.Append(" and ");
                        // Includes the current item: with five objects and two named, 5 - 2 = 3.
                        int otherObjectsCount = _objects.Count - _linkedObjectCount;
                        // A null id formats as empty, giving for example @[ObjectList():3 other
                        // people].
                        objectList.Append(GetLink(LinkType.ObjectList, null,
                            string.Format("{0} other {1}", otherObjectsCount, objectType)));
                        _linkedObjectCount++;
                        objectListJustShown = true;
                    }
                    // Records every unnamed id, including the one that emitted the token, so
                    // ObjectList holds exactly the objects behind the "others" count.
                    this.ObjectList.Add(item.Key);
                }
            }
            return objectList.ToString();
        }

        public enum LinkType
        {
            Comment,
            Info,
            ObjectList,
            Post,
            Wall
        }

        /// <summary>
        /// Gets a link string using the linkTye, id and displayValue.
        /// </summary>
        /// <param name="linkType">The type of link, Wall or Post.</param>
        /// <param name="id">The id of the object the link will reference.</param>
        /// <param name="displayValue">The display value for the link object.</param>
        /// <returns></returns>
        private static string GetLink(LinkType linkType, int? id, string displayValue)
        {
            // Wall links drop the type name, so id 7 gives @[7:Wall], while a post link gives
            // @[Post(12):story].
            if (linkType.Equals(LinkType.Wall))
                return string.Format("@[{0}:{1}]",id, displayValue);

            return string.Format("@[{0}({1}):{2}]", linkType.ToString(), id, displayValue);
        }

        #region properties

        public NotificationActivity NotificationActivity { get; set; }

        public DateTime UTCLastUpdate { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Ids folded into the "others" token; empty when three or fewer objects were involved.
        /// </summary>
        public List<int> ObjectList { get; set; }

        #endregion properties
    }
}
