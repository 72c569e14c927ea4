/*
 * Story is a StoryComment that also carries story-level counters and timestamps. Its comment list
 * is created on the first AddComment, and its follower id array grows in chunks of five and is
 * trimmed to its count when read. FixupComments adjusts the counters for the story's own activity.
 * Depending on ApplicationId, Activity and NumberUpdates, it also removes from the list the
 * comment whose CommentId equals the story's. SortComments takes a comparison such as those on
 * StoryComment.
 */
using System;
using System.Collections.Generic;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class Story : StoryComment
    {
        private List<StoryComment> _comments;
        /// <summary>
        /// _follows may be longer than _followCount; slots past the count are spare capacity.
        /// </summary>
        private int[] _follows = Empty;
        private int _followCount = 0;

        internal static readonly int[] Empty = new int[0];

        // Computed columns
        public int NumberComments { get; set; }
        public int NumberUpdates { get; set; }
        public int ApplicationId { get; set; }
        public string ApplicationName { get; set; }
        public string CorrelationId { get; set; }
        public int ToUserId { get; set; }
        public string ToUserName { get; set; }
        public bool IsPrivate { get; set; }
        public bool IsBookmarked { get; set; }
        public DateTime? UTCLastActivity { get; set; }
        public DateTime? UTCLastComment { get; set; }
        public DateTime? UTCLastUpdate { get; set; }


        public IEnumerable<StoryComment> Comments
        {
            // Returns null when no comment has been added or FixupComments has emptied the list.
            get { return _comments; }
        }

        public void AddComment(StoryComment comment)
        {
            if (_comments == null)
            {
                _comments = new List<StoryComment>();
            }

            _comments.Add(comment);
        }

        public int[] Follows
        {
            get
            {
                if (_follows.Length != _followCount)
                    Array.Resize(ref _follows, _followCount);

                return _follows;
            }
            set
            {
                // The given array is stored by reference and its length becomes the follower
                // count; null becomes the shared empty array.
                _follows = value != null ? value : Empty;
                _followCount = _follows.Length;
            }
        }

        public int NumberFollowers
        {
            get { return _followCount; }
        }

        public void AddFollower(int userId)
        {
            if (_follows.Length == _followCount)
            {
                // Array.Resize allocates a new array, so the shared Empty array is never written:
                // the first add gives capacity 5, and the sixth gives 10.
                Array.Resize(ref _follows, _followCount + 5);
            }

            _follows[_followCount++] = userId;
        }

        public void SortComments(Comparison<StoryComment> comparer)
        {
            if (_comments != null)
                _comments.Sort(comparer);
        }

        /// <summary>
        /// Example: with ApplicationId 0 and Activity Comment, NumberComments 3 becomes 2 and the
        /// comment with the story's CommentId is removed. With ApplicationId 7, Activity Update and
        /// NumberUpdates 1, the count becomes 0 and the matching comment is removed. With
        /// NumberUpdates 2, the count and the list are left alone.
        /// </summary>
        public void FixupComments()
        {
            // Only X can be a comment on X and thus "Replace" X.
            // Other activity on X does not replace X.
            // Only Updates from application Id are "Replaced" by comments.
            if (ApplicationId > 0 || Activity == ActivityType.Update)
            {
                // Only a count of exactly 1 is cleared; higher counts stay unchanged.
                if (NumberUpdates == 1)
                {
                    NumberUpdates = 0;
                }
            }
            else
            {
                if (NumberComments > 0)
                {
                    NumberComments--;
                }
            }

            if (_comments == null)
                return;

            if (_comments.Count == 0)
            {
                // An empty list is turned back into null, matching the state before any
                // AddComment.
                _comments = null;
                return;
            }

            // The "Replace" comment is removed from the list to achieve the replacement.
            if (ApplicationId == 0 || Activity == ActivityType.Comment)
            {
                int id = CommentId;

                for (int i = 0; i < _comments.Count; i++)
                {
                    if (_comments[i].CommentId == id)
                    {
                        _comments.RemoveAt(i);
                        // Only the first comment with a matching CommentId is removed.
                        break;
                    }
                }

                if (_comments.Count == 0)
                    _comments = null;

                return;
            }

            if (NumberUpdates == 0)
            {
                int id = CommentId;

                for (int i = 0; i < _comments.Count; i++)
                {
                    if (_comments[i].CommentId == id)
                    {
                        _comments.RemoveAt(i);
                        break;
                    }
                }

                if (_comments.Count == 0)
                    _comments = null;
            }
        }
    }
}
