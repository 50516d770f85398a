using Newtonsoft.Json.Linq;
using System.Collections.Specialized;

namespace PublicTool.Forms
{
    /// <summary>
    /// The community's templates; the chosen one is downloaded and its local Path given out.
    /// </summary>
    public class SharedTemplates : CloudShareTemplates
    {
        public SharedTemplates() : base("")
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Text = Zh ? "社区模板" : "Community templates";
            list.Columns[1].Text = Zh ? "分享者" : "Shared by";
        }

        protected override JArray Load()
        {
            return (JArray)CloudRequest.Send("api/cloud/community", new NameValueCollection())["data"];
        }
    }
}
