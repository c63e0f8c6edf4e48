// Stand-in for the WeChat client library's robot: it reaches no network and records what it sends.
using Chat.Framework.ChatLinq;
using Chat.Framework.DBA;
using Chat.Framework.WXSdk.Implement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Chat.Framework.WXSdk
{
    public abstract class WeixinBase
    {
        /// <summary>
        /// Raised for everything a robot sends, as one printable line.
        /// </summary>
        public static event Action<WeixinBase, string> Record;

        public string WeixinHao { get; set; }
        public WXUser User { get; set; } = new WXUser();
        public WxStatus Status { get; set; } = WxStatus.ONLINE;
        public WeixinType WeixinType { get; set; } = WeixinType.iPad;
        public Dictionary<string, Friend> Friends { get; } = new Dictionary<string, Friend>();
        public List<string> Sent { get; } = new List<string>();
        /// <summary>
        /// Friend applications waiting for AgreeAddMe, by token.
        /// </summary>
        public Dictionary<string, Friend> Applications { get; } = new Dictionary<string, Friend>();
        /// <summary>
        /// True while a contact refresh runs; the stand-in's contacts are always current.
        /// </summary>
        public bool IsRefreshContact { get; private set; }

        protected void OnRecord(string line)
        {
            Sent.Add(line);
            Record?.Invoke(this, line);
        }

        /// <summary>
        /// Reloads the contact list (the stand-in's is always current) and calls back with the
        /// refreshed client.
        /// </summary>
        public void RefreshContact(Action<WXClientImpl_IPAD> callback = null)
        {
            callback?.Invoke(this as WXClientImpl_IPAD);
        }

        /// <summary>
        /// Accepts a friend application; "" on success, else WeChat's error text.
        /// </summary>
        public string AgreeAddMe(string token)
        {
            Friend friend;
            lock (Applications)
            {
                if (!Applications.TryGetValue(token ?? "", out friend)) return "好友申请已过期";
                Applications.Remove(token);
            }
            lock (Friends) Friends[friend.UserName] = friend;
            OnRecord("-> agree friend " + friend.UserName);
            return "";
        }

        public void InviteIntoGroup(string userName, string groupId)
        {
            Friend group;
            lock (Friends)
            {
                if (!Friends.TryGetValue(groupId, out group)) return;
                group.ExtInfo = string.IsNullOrEmpty(group.ExtInfo) ? userName : group.ExtInfo + "," + userName;
            }
            OnRecord(string.Format("-> invite {0} into {1}", userName, groupId));
        }

        /// <summary>
        /// A contact, or the robot itself; null for someone unknown.
        /// </summary>
        public Friend GetContact(string userName, bool refresh = false)
        {
            if (userName == WeixinHao) return new Friend { UserName = WeixinHao, NickName = User.Nick, BigHeadImgUrl = User.BigHeadImgUrl };
            Friend friend;
            lock (Friends) return Friends.TryGetValue(userName, out friend) ? friend : null;
        }

        /// <summary>
        /// The QR code of the robot's own card.
        /// </summary>
        public System.Drawing.Bitmap GetRobotQRcode(bool refresh)
        {
            using (var generator = new QRCoder.QRCodeGenerator())
            using (var data = generator.CreateQrCode("weixin://contacts/profile/" + WeixinHao, QRCoder.QRCodeGenerator.ECCLevel.Q))
                return new QRCoder.QRCode(data).GetGraphic(4);
        }

        public bool DeleteFriend(string userName)
        {
            lock (Friends)
            {
                if (!Friends.Remove(userName)) return false;
            }
            OnRecord("-> delete friend " + userName);
            return true;
        }

        /// <summary>
        /// Pays amountFen cents to a contact with the payment password, from the bank card when
        /// one is given; "" on success, else WeChat's error text.
        /// </summary>
        public string SendPay(string toUsername, string title, int amountFen, string password, int count = 1, IPAD.PayType payType = IPAD.PayType.面对面转账, IPAD.BankCard bankCar = null)
        {
            if (amountFen <= 0) return "金额必须大于0";
            if (!Enum.IsDefined(typeof(IPAD.PayType), payType)) return "不支持的支付方式";
            if (string.IsNullOrEmpty(password)) return "支付密码错误";
            OnRecord(string.Format("-> pay {0}: {1:0.00}元 {2} {3} ({4})", toUsername, amountFen / 100.0, payType, title, bankCar == null ? "零钱" : "银行卡" + bankCar.Serial));
            return "";
        }

        /// <summary>
        /// The moments the robot sees: its own and its contacts', newest last.
        /// </summary>
        public List<Dictionary<string, object>> Circles { get; } = new List<Dictionary<string, object>>();

        /// <summary>
        /// Posts a moment; the answer is the new moment's XML with its id.
        /// </summary>
        public string SendCircle(string text)
        {
            var circle = Circle.Create(WeixinHao, text);
            lock (Circles) Circles.Add(circle);
            OnRecord("-> moment: " + text);
            return string.Format("<TimelineObject><id><![CDATA[{0}]]></id><username>{1}</username></TimelineObject>", circle["Id"], WeixinHao);
        }

        public void SendCircleComment(string userName, string id, string text)
        {
            lock (Circles) Circle.Find(Circles, userName, id)?.Comment(WeixinHao, text);
            OnRecord(string.Format("-> comment {0}: {1}", id, text));
        }

        public void SendCirclePraise(string userName, string id)
        {
            lock (Circles) Circle.Find(Circles, userName, id)?.Like(WeixinHao);
            OnRecord(string.Format("-> like {0} of {1}", id, userName));
        }

        /// <summary>
        /// One contact's moments, newest first.
        /// </summary>
        public List<Dictionary<string, object>> FindCircle(string userName)
        {
            lock (Circles) return Circles.Where(c => (string)c["Username"] == userName).Reverse().ToList();
        }

        /// <summary>
        /// The contacts' moments, newest first.
        /// </summary>
        public List<Dictionary<string, object>> FindCircles()
        {
            lock (Circles) return Circles.Where(c => (string)c["Username"] != WeixinHao).Reverse().ToList();
        }

        /// <summary>
        /// Sends a text to a contact or group; "[图片=path]" in it is sent as an image.
        /// </summary>
        public void SendMessage(string to, string text)
        {
            foreach (var part in System.Text.RegularExpressions.Regex.Split(text ?? "", @"(\[图片=[^\]]*\])"))
            {
                if (part.StartsWith("[图片="))
                    OnRecord(string.Format("-> {0}: (image {1})", to, part.Substring(4, part.Length - 5)));
                else if (part.Trim().Length > 0)
                    OnRecord(string.Format("-> {0}: {1}", to, part.Trim()));
            }
        }
    }

    public class Friend
    {
        public string UserName { get; set; }
        public string NickName { get; set; }
        public string BigHeadImgUrl { get; set; }
        /// <summary>
        /// The contact's WeChat id as the contact set it.
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// For a chat room, its members' user names, comma separated.
        /// </summary>
        public string ExtInfo { get; set; }
        /// <summary>
        /// The owner of a chat room; empty for a person.
        /// </summary>
        public string ChatRoomOwner { get; set; }
        /// <summary>
        /// Set on a contact that no longer has the robot as a friend.
        /// </summary>
        public string Ticket { get; set; }
    }

    public enum WxStatus
    {
        ONLINE = 1,
        LOGINED = 1,
        Login = 1,
        正常 = 1,
        OFFLINE = 0,
    }
}
