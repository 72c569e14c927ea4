/*
 * Post is a Comment with a recipient, privacy flag, application id and correlation id. CreateNew
 * builds an instance of any Post subtype with sender, recipient, privacy, text and vars set, and
 * leaves ApplicationId and CorrelationId at their defaults.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class Post : Comment
    {
        public static T CreateNew<T>(int fromUserId, int toUserId, bool isPrivate, string text, string vars)
            where T : Post, new()
        {
            T post = new T();

            post.FromUserId = fromUserId;
            post.ToUserId = toUserId;
            post.IsPrivate = isPrivate;
            post.Text = text;
            post.Vars = vars;

            return post;
        }

        public int ApplicationId { get; set; }
        public String CorrelationId { get; set; }
        public int ToUserId { get; set; }
        public bool IsPrivate { get; set; }
    }
}
