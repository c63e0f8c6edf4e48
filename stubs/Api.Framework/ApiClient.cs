// Stand-in for the host program's API: its database, settings, cache and short-link service.
using Api.Framework.Data;
using Api.Framework.Model;
using Api.Framework.SDK;
using Api.Framework.Utils;
using Easy4net.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Api.Framework
{
    public static class ApiClient
    {
        private static Session session;

        /// <summary>
        /// The host's settings file, key by key.
        /// </summary>
        public static Dictionary<string, string> HostSettings { get; private set; } = new Dictionary<string, string>();
        public static string DataFolder { get; private set; }
        public static string HostFolder { get; private set; }
        public static string DatabaseFile { get; private set; }
        public static CacheClient Cache { get; private set; } = new CacheClient();
        public static HostSetting Setting { get; } = new HostSetting();

        /// <summary>
        /// Opens (creates) the host database and the host's own tables.
        /// </summary>
        public static void Open(string hostFolder, string dataFolder, Dictionary<string, string> settings)
        {
            session?.Close();
            HostFolder = hostFolder;
            DataFolder = dataFolder;
            HostSettings = settings;
            Cache = new CacheClient();
            System.IO.Directory.CreateDirectory(dataFolder);
            DatabaseFile = System.IO.Path.Combine(dataFolder, "host.db");
            session = new Session(DatabaseFile);
            session.CreateTable<fl_config>();
            session.CreateTable<fl_member_info>();
            session.CreateTable<fl_robot_info>();
            session.CreateTable<fl_short_url>();
            session.CreateTable<fl_point_log>();
            session.CreateTable<fl_weixin_password>();
            session.CreateTable<fl_order_alimama>();
            session.CreateTable<fl_order_pinduoduo>();
            session.CreateTable<fl_cps_member>();
            session.CreateTable<fl_member_private_config>();
            session.CreateTable<fl_query_hist>();
            session.CreateTable<fl_create_info>();
            Setting.SystemConfig = ConfigStore.Read<SystemConfig>();
        }

        /// <summary>
        /// Raised with each notice that would leave the host (DingTalk, e-mail); the host prints it.
        /// </summary>
        public static event Action<string> Outgoing;

        /// <summary>
        /// DingTalk cannot be reached here: the notice is handed to the host to print.
        /// </summary>
        public static void SendDingdingMessage(string text, string atMobiles)
        {
            Outgoing?.Invoke("[钉钉] " + text + (string.IsNullOrEmpty(atMobiles) ? "" : " @" + atMobiles));
        }

        /// <summary>
        /// Mail cannot be sent here: the mail is handed to the host to print.
        /// </summary>
        public static void SendAdminEmail(string to, string subject, string body, bool isHtml = false, bool async = true)
        {
            Outgoing?.Invoke(string.Format("[邮件 {0}] {1}\r\n{2}", to, subject, body));
        }

        /// <summary>
        /// Sends a text from the robot to a member, or into the group when one is given, with the
        /// robot's and the member's placeholders filled.
        /// </summary>
        public static void SendMessage(fl_robot_info robot, string username, string text, string groupId = "")
        {
            Chat.Framework.WXSdk.WeixinBase client;
            if (!Chat.Framework.ChatClient.WXClient.TryGetValue(robot.name, out client)) return;
            var member = session.Find<fl_member_info>("select * from fl_member_info where username = @username and robot_type = @type", new { username, type = robot.type }).FirstOrDefault();
            text = (text ?? "").Replace("[机器人账号]", robot.name).Replace("[机器人昵称]", robot.nick).Replace("[账号]", username)
                .Replace("[昵称]", member?.usernick ?? username).Replace("[积分名称]", Setting.SystemConfig.PointName);
            client.SendMessage(string.IsNullOrEmpty(groupId) ? username : groupId, text);
        }

        /// <summary>
        /// Makes a goods poster: the title, description and prices above a QR code of the link.
        /// The goods image is not fetched (no network here); its URL is printed instead. Returns
        /// the poster's path under the host's Cache folder.
        /// </summary>
        public static string GetQRImage(string title, string desc, string price, string coupon, string afterPrice, string imageUrl, string link, string extra)
        {
            var path = Tools.Util.MapPath(System.IO.Path.Combine("Cache", "qr_" + ShortURL(link).Split('/').Last() + ".png"));
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            using (var generator = new QRCoder.QRCodeGenerator())
            using (var data = generator.CreateQrCode(link, QRCoder.QRCodeGenerator.ECCLevel.Q))
            using (var code = new QRCoder.QRCode(data).GetGraphic(5))
            using (var poster = new System.Drawing.Bitmap(420, 620))
            using (var g = System.Drawing.Graphics.FromImage(poster))
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12))
            {
                g.Clear(System.Drawing.Color.White);
                var lines = new[] { title, desc, "原价：" + price + "  券：" + coupon, "券后价：" + afterPrice, imageUrl, extra };
                var y = 10f;
                foreach (var line in lines.Where(l => !string.IsNullOrEmpty(l)))
                {
                    g.DrawString(line, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(10, y, 400, 40));
                    y += 40;
                }
                g.DrawImage(code, 60, 300, 300, 300);
                poster.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        public static Session GetSession()
        {
            return session;
        }

        /// <summary>
        /// A short link on the base URL of the host's settings, its code taken from the long URL's
        /// hash; the host keeps the mapping.
        /// </summary>
        public static string ShortURL(string url)
        {
            string baseUrl;
            HostSettings.TryGetValue("short_url", out baseUrl);
            return (baseUrl ?? "http://127.0.0.1/s/") + KeepLink(url, 6);
        }

        /// <summary>
        /// Keeps a link in fl_short_url under a code of the given length made from its hash, as the
        /// short links and the platforms' 淘口令 are kept; FindLink gives it back.
        /// </summary>
        internal static string KeepLink(string url, int length)
        {
            const string digits = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            using (var md5 = MD5.Create())
            {
                var code = new string(md5.ComputeHash(Encoding.UTF8.GetBytes(url)).Take(length).Select(b => digits[b % digits.Length]).ToArray());
                if (FindLink(code) == null)
                    session.Insert(new fl_short_url { code = code, url = url });
                return code;
            }
        }

        internal static string FindLink(string code)
        {
            return session.Find<fl_short_url>("select * from fl_short_url where code = @code", new { code }).Select(s => s.url).FirstOrDefault();
        }
    }

    public class HostSetting
    {
        public SystemConfig SystemConfig { get; set; } = new SystemConfig();
    }

    /// <summary>
    /// The host's own settings that plug-ins read.
    /// </summary>
    [Config(Name = "系统配置")]
    public class SystemConfig
    {
        public string msg_error { get; set; } = "系统繁忙，请稍后再试";
        public string PointName { get; set; } = "积分";
        public string account_admin_email { get; set; } = "admin@localhost";
        /// <summary>
        /// The shares of a commission paid as points to the buyer, the inviter, the inviter's
        /// inviter and the group owner.
        /// </summary>
        public double rate_user { get; set; } = 0.5;
        public double rate_one { get; set; } = 0.1;
        public double rate_two { get; set; } = 0.05;
        public double rate_create { get; set; } = 0.05;
        /// <summary>
        /// Choices, split by |, put before and after a 淘口令; empty leaves it as it is.
        /// </summary>
        public string TklStr_First { get; set; } = "";
        public string TKLStr_End { get; set; } = "";
    }
}
