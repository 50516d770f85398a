/*
 * Holds Newtonsoft.Json mapping classes for several JSON reply envelopes and one feedback request
 * body, plus a download path that fills a shared static list. GetjsonText fetches text through
 * HttpDownloadText with a GET, deserializes it as Root, and stores Root.data in the static data
 * field, so readers of Json.data see the result of the last call that completed. Property names
 * mirror the JSON keys, which Newtonsoft binds to property names without regard to case by
 * default. The nested types form small trees: Root holds printerModel items that each hold
 * HistoricalVersion items; DownloadLinks holds Route items; DataItemRoot holds DataItem items;
 * GetLink holds one LinkData.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace SignInHelper
{
    public class Json
    {
        /// <summary>
        /// A version entry that appears only inside printerModel.data, identified by id with a
        /// display name and a state string.
        /// </summary>
        public class HistoricalVersion
        {
            /// <summary>
            /// 1
            /// </summary>
            public int id { get; set; }
            /// <summary>
            /// v1.0
            /// </summary>
            public string name { get; set; }

            public string state { get; set; }
        }

        public class printerModel
        {
            /// <summary>
            /// 1
            /// </summary>
            public int id { get; set; }
            public string name { get; set; }
            public string img_url { get; set; }
            public string state { get; set; }
            /// <summary>
            /// Nests the versions for this model, so a Root reply is a two-level tree: models
            /// first, then versions per model.
            /// </summary>
            public List<HistoricalVersion> data { get; set; }
        }

        /// <summary>
        /// Envelope that GetjsonText deserializes; code is an int here, unlike the string code in
        /// DownloadLinks and GetLink, so a non-numeric code value would make deserialization of
        /// this type fail.
        /// </summary>
        public class Root
        {
            public int code { get; set; }

            public string message { get; set; }
            public List<printerModel> data { get; set; }
        }







        /// <summary>
        /// Envelope for a list of Route entries, with code declared as a string.
        /// </summary>
        public class DownloadLinks
        {
            /// <summary>
            /// 200
            /// </summary>
            public string code { get; set; }
            public string message { get; set; }
            public List<Route> data { get; set; }
        }

        public class Route
        {
            public int id { get; set; }
            public string name { get; set; }
            public string remark { get; set; }
            public string file { get; set; }
            public string machine { get; set; }
        }


        /// <summary>
        /// The bd_ prefixes are part of the reply keys, so these property names must stay as
        /// written for the values to bind.
        /// </summary>
        public class DataItem
        {
            public int id { get; set; }
            public string bd_machine { get; set; }
            public string bd_name { get; set; }
            public string bd_fileaddress { get; set; }
            public string bd_remark { get; set; }
        }

        public class DataItemRoot
        {
            public int code { get; set; }

            public string message { get; set; }

            public List<DataItem> data { get; set; }
        }






        /// <summary>
        /// Envelope whose data is one LinkData object rather than a list, giving a single url
        /// string.
        /// </summary>
        public class GetLink
        {
            public string code { get; set; }
            public string message { get; set; }
            public LinkData data { get; set; }
        }

        public class LinkData
        {
            public string url { get; set; }
        }




        /// <summary>
        /// Every member is a string, including timestamp and feedbackTime, so callers must format
        /// times and numbers as text before filling this request.
        /// </summary>
        [Serializable]
        public class FeedbackRequest
        {
            /// <summary>
            /// 请求类型
            /// </summary>
            public String requestType { get; set; }

            /// <summary>
            /// 请求函数标识
            /// </summary>
            public String fun { get; set; }

            /// <summary>
            /// 时间戳
            /// </summary>
            public String timestamp { get; set; }
            /// <summary>
            /// 签名字段
            /// </summary>
            public String signature { get; set; }
            /// <summary>
            /// 商户系统的标识
            /// </summary>
            public String appId { get; set; }
            /// <summary>
            /// 反馈的时间
            /// </summary>
            public String feedbackTime { get; set; }
            /// <summary>
            /// 用户
            /// </summary>
            public String userId { get; set; }
            /// <summary>
            /// 联系人的手机号
            /// </summary>
            public String contactsPhone { get; set; }
            /// <summary>
            /// 联系人
            /// </summary>
            public String contacts { get; set; }
            /// <summary>
            /// 反馈的类型
            /// </summary>
            public String feedbackType { get; set; }
            /// <summary>
            /// 反馈的内容
            /// </summary>
            public String feedbackContent { get; set; }
            /// <summary>
            /// 商品的类型
            /// </summary>
            public String productType { get; set; }
            /// <summary>
            /// 手机信息
            /// </summary>
            public String mobileInfo { get; set; }
            /// <summary>
            /// 应用版本
            /// </summary>
            public String softVersion { get; set; }
            /// <summary>
            /// 系统版本
            /// </summary>
            public String systemVersion { get; set; }
        }

        //用户登录6
        public class RegistrationReturn
        {
            /// <summary>
            /// true
            /// </summary>
            public string Success { get; set; }
            /// <summary>
            /// 1
            /// </summary>
            public string ResultCode { get; set; }
            public string Reason { get; set; }
            /// <summary>
            /// data wraps only a code string through Data; Success and ResultCode are strings too,
            /// so checks against them compare text such as "true" rather than booleans or numbers.
            /// </summary>
            public Data data { get; set; }
        }

        public class Data
        {
            public string code { get; set; }
        }

        //用户信息10
        public class UserInfoReturn
        {
            public string Success { get; set; }
            public string ResultCode { get; set; }
            public string Reason { get; set; }
            public UserInfo data { get; set; }
        }

        /// <summary>
        /// Numeric fields such as registertime and birthday are int, so a reply value outside the
        /// Int32 range would make deserialization fail, while phone and token stay strings.
        /// </summary>
        public class UserInfo
        {
            public string code { get; set; }

            public string userid { get; set; }

            public string head_pic { get; set; }

            public int id { get; set; }

            public string username { get; set; }

            public int usertype { get; set; }

            public string address { get; set; }

            public int score { get; set; }

            public int registertime { get; set; }

            public int thirdtype { get; set; }

            public string email { get; set; }

            public int province { get; set; }

            public string outuserid { get; set; }

            public string phone { get; set; }

            public string token { get; set; }

            public int birthday { get; set; }

            public string nickname { get; set; }

            public int sex { get; set; }

            public string autograph { get; set; }

            public int trade { get; set; }

            public string custom_trade { get; set; }
        }

        /// <summary>
        /// Uses the same Success, ResultCode and Reason layout as the user replies, with a list of
        /// Province entries as its data.
        /// </summary>
        public class GetProvince
        {
            public string Success { get; set; }
            public string ResultCode { get; set; }
            public string Reason { get; set; }
            public List<Province> data { get; set; }
        }

        public class Province
        {
            public int id { get; set; }

            /// <summary>
            /// 北京市
            /// </summary>
            public string name { get; set; }
        }

        public class GetFeedbackRecord
        {
            public string Success { get; set; }
            public string ResultCode { get; set; }
            public string Reason { get; set; }
            public List<FeedbackRecord> data { get; set; }
        }
        /// <summary>
        /// feedbackType is an int here, while FeedbackRequest sends it as a string.
        /// </summary>
        public class FeedbackRecord
        {
            /// <summary>
            /// 2
            /// </summary>
            public int feedbackType { get; set; }
            /// <summary>
            /// 测试数据2
            /// </summary>
            public string feedbackContent { get; set; }
            /// <summary>
            /// 2023-10-27 13:58:23
            /// </summary>
            public string feedbackTime { get; set; }

            public string image { get; set; }

            /// <summary>
            /// These names must match the reply keys apart from case; renaming either without a
            /// JsonProperty attribute leaves it null after deserialization.
            /// </summary>
            public string repalayTime { get; set; }

            public string replayContent { get; set; }

            public string sn { get; set; }
            /// <summary>
            /// 商品的类型1：反馈信息；2：回复信息
            /// </summary>
            public string status { get; set; }
            /// <summary>
            /// 对应购买的哪个商品 sm-hxc5dl-p5-超小型包装夹
            /// </summary>
            public string productType { get; set; }
        }












        /// <summary>
        /// Shared static result: null until GetjsonText first succeeds, and each successful call
        /// replaces the whole list reference.
        /// </summary>
        public static List<printerModel> data;
        /// <summary>
        /// If the request or deserialization throws, the exception reaches the caller and data
        /// keeps its previous value, because the assignment is the last step.
        /// </summary>
        public static void GetjsonText(string url)
        {
            string jsonText = HttpDownloadText(url);
            // Only data is kept from the reply; code and message are read into Root but not
            // checked or stored.
            Root reply = JsonConvert.DeserializeObject<Root>(jsonText);
            //赋值
            data = reply.data;
        }

        /// <summary>
        /// 向指定URL发送请求，并获得响应内容
        /// </summary>
        /// <param name="url">URL地址</param>
        /// <returns>响应内容</returns>
        public static string HttpDownloadText(string url)
        {
            // WebRequest.Create chooses the request type from the URL scheme, for example
            // HttpWebRequest for an http or https address.
            WebRequest request = WebRequest.Create(url);  //创建请求
            request.Method = "GET";
            request.ContentType = "application/json";     //采用JSON的格式传送数据
            // For HTTP, a failing status such as 404 makes GetResponse throw a WebException, so
            // error replies reach the caller as exceptions rather than as returned text.
            WebResponse response = request.GetResponse();
            string ret;
            // Stacking both using statements disposes the reader and response even if ReadToEnd
            // throws; the body is always decoded as UTF-8 whatever charset the server declares.
            using (response)
            using (StreamReader sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                ret = sr.ReadToEnd();
            }
            // ret is filled inside the using block and returned after disposal, which is sound
            // because the finished string no longer depends on the stream.
            return ret;         //返回值即是服务器端发回的响应
        }


    }
}
