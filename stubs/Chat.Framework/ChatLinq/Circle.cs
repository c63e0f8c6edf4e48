// Stand-in for the WeChat client's moments, kept as the client hands them out: dictionaries with
// Id, Username, CreateTime (Unix seconds), ObjectDesc, CommentUserList and LikeUserList.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Chat.Framework.ChatLinq
{
    public static class Circle
    {
        private static long lastId = DateTime.UtcNow.Ticks;

        public static Dictionary<string, object> Create(string userName, string text)
        {
            return new Dictionary<string, object>
            {
                { "Id", Interlocked.Increment(ref lastId).ToString() },
                { "Username", userName },
                { "CreateTime", (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds },
                { "ObjectDesc", text },
                { "CommentUserList", new ArrayList() },
                { "LikeUserList", new ArrayList() },
            };
        }

        public static Dictionary<string, object> Find(IEnumerable<Dictionary<string, object>> circles, string userName, string id)
        {
            return circles.FirstOrDefault(c => (string)c["Id"] == id && (string)c["Username"] == userName);
        }

        public static void Comment(this Dictionary<string, object> circle, string userName, string text)
        {
            ((ArrayList)circle["CommentUserList"]).Add(new Dictionary<string, object> { { "Username", userName }, { "Content", text } });
        }

        public static void Like(this Dictionary<string, object> circle, string userName)
        {
            ((ArrayList)circle["LikeUserList"]).Add(new Dictionary<string, object> { { "Username", userName } });
        }
    }
}
