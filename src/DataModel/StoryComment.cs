/*
 * StoryComment adds the author name, activity type and image id to Comment. It keeps like user ids
 * in an array that grows by five and is trimmed to its count when read, and it supplies ascending
 * and descending comparisons by CommentId.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class StoryComment : Comment
    {
        public string FromUserName { get; set; }

        private int[] _likes = Story.Empty;
        private int _likeCount = 0;
        
        public ActivityType Activity { get; set; }
        public int FromImageId { get; set; }
        public DirectoryObjectType FromObjectType { get; set; }

        public int[] Likes
        {
            get
            {
                // Trimming makes the returned array exactly NumberLikes long; for example, three
                // likes held in capacity 5 come back as a length-3 array.
                if (_likes.Length != _likeCount)
                    Array.Resize(ref _likes, _likeCount);

                return _likes;
            }
            set
            {
                _likes = (value != null) ? value : Story.Empty;
                _likeCount = _likes.Length;
            }
        }

        public int NumberLikes
        {
            get { return _likeCount; }
        }

        public void AddLike(int userId)
        {
            if (_likes.Length == _likeCount)
            {
                Array.Resize(ref _likes, _likeCount + 5);
            }

            _likes[_likeCount++] = userId;
        }

        public static int AscendingStoryCommentComparison(StoryComment left, StoryComment right)
        {
            if (left == null)
            {
                // Nulls order before any comment; for CommentIds 3 and 5 the result is negative,
                // so 3 comes first.
                return (right == null) ? 0 : -1;
            }
            else
            {
                return (right == null) ? 1 : left.CommentId.CompareTo(right.CommentId);
            }
        }

        public static int DescendingStoryCommentComparison(StoryComment left, StoryComment right)
        {
            if (left == null)
            {
                // Nulls order after any comment; for CommentIds 3 and 5 the result is positive, so
                // 5 comes first.
                return (right == null) ? 0 : 1;
            }
            else
            {
                return (right == null) ? -1 : right.CommentId.CompareTo(left.CommentId);
            }
        }
    }
}
