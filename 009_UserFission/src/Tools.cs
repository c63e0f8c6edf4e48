/*
 * Helpers for the referral poster and invitations. They give the background image path in the
 * plug-in's folder and write a blank white background when none exists. They look up or create a
 * member's stored invitation code. They draw QR codes with QRCoder, placing a logo at the centre
 * when one can be loaded.
 */
using Api.Framework;
using Api.Framework.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace UserFission
{
    public static class Tools
    {
        /// <summary>
        /// 推广海报背景图
        /// </summary>
        public static string PosterPathImgUrl
        {
            get { return Util.MapFile("poster_background.png", "UserFission"); }
        }

        /// <summary>
        /// Makes sure the poster background exists, writing a blank one of the poster's size.
        /// </summary>
        public static void GetBaseIco()
        {
            // An existing file is never overwritten, so a background chosen by the user survives.
            if (File.Exists(PosterPathImgUrl)) return;
            var panels = JsonConvert.DeserializeObject<Dictionary<string, Entitys.Controls>>(UserFissionPlugin.Config.Controlsdic);
            // The blank image takes panel_Plot's stored size, so it fills the poster area.
            var size = panels["panel_Plot"].C_Size;
            using (var bitmap = new Bitmap(size.Width, size.Height))
            using (var g = Graphics.FromImage(bitmap))
            {
                // A new Bitmap starts transparent, so it is cleared to white before saving.
                g.Clear(Color.White);
                bitmap.Save(PosterPathImgUrl, ImageFormat.Png);
            }
        }

        /// <summary>
        /// The member's invitation code: six letters or digits, made once and unique.
        /// </summary>
        public static string FindInvitationCode(long memberId)
        {
            var session = ApiClient.GetSession();
            var code = session.Find<Entitys.fl_plugin_userfission_user_invitation_code>("select * from fl_plugin_userfission_user_invitation_code where member_info_id = @memberId", new { memberId }).FirstOrDefault();
            // A member who already has a code gets the same one on every call.
            if (code != null) return code.code;
            // These 56 characters leave out I, O, l, o, 0 and 1.
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            // Seeding from a new Guid keeps Random instances created close together from repeating
            // a sequence.
            var random = new Random(Guid.NewGuid().GetHashCode());
            string text;
            do
            {
                text = new string(Enumerable.Range(0, 6).Select(i => chars[random.Next(chars.Length)]).ToArray());
            } while (session.FindRow("select id from fl_plugin_userfission_user_invitation_code where code = @text", new { text }) != null);
            session.Insert(new Entitys.fl_plugin_userfission_user_invitation_code { member_info_id = memberId, code = text });
            return text;
        }

        /// <summary>
        /// A QR code of the text, with the icon in its middle when iconUrl names an image file
        /// or an http(s) address that can be loaded.
        /// </summary>
        public static Bitmap CreateQRCode(string text, string iconUrl, int logoSize, int scale)
        {
            using (var generator = new QRCoder.QRCodeGenerator())
            using (var data = generator.CreateQrCode(text, QRCoder.QRCodeGenerator.ECCLevel.H))
            {
                var code = new QRCoder.QRCode(data);
                Bitmap icon = null;
                try
                {
                    // A null iconUrl is treated as empty and matches neither branch.
                    if (Regex.IsMatch(iconUrl ?? "", "^https?://", RegexOptions.IgnoreCase))
                        using (var web = new WebClient()) icon = new Bitmap(new MemoryStream(web.DownloadData(iconUrl)));
                    else if (File.Exists(iconUrl)) icon = new Bitmap(iconUrl);
                }
                catch (WebException) { }
                catch (ArgumentException) { }
                // scale is the pixel size of each module.
                if (icon == null) return code.GetGraphic(scale);
                // The icon is disposed once GetGraphic has drawn it into the returned bitmap.
                using (icon)
                    return code.GetGraphic(scale, Color.Black, Color.White, icon, logoSize);
            }
        }
    }
}
