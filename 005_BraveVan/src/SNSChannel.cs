namespace BraveVan
{
    /// <summary>
    /// Values form blocks 0–5, 10–15 and 100–103, and implicit numbering continues within each
    /// block.
    /// </summary>
    public enum SNSChannel
    {
        SNS_C_Umeng = 0,                //友盟分享组件 - 需添加组件
        SNS_C_QQchat,                   //QQ号第三方包 - 需添加MS组件_QQChat
        SNS_C_WXchat,                   //微信第三方包 - 需添加MS组件_WXchat
        SNS_C_WXmoments,                //微信第三方包 - 需添加MS组件_WXchat
        SNS_C_SinaWeiboSS0,         //新浪微博无SS0方案可集成 - 需添加MS组件_SinaSSO
        SNS_C_Yixin,                    //易信第三方包 - 需添加MS组件_YiXin



        //---- 非独立方案⬆
        //---- 独立方案⬇


        SNS_C_Valdedor = 10,
        SNS_C_SinaWeiboWeb,             //新浪微博网页形式
        SNS_C_QZone,                    //QQ空间 - 友盟失效
        SNS_C_QQWeibo,                  //腾讯微博 - 友盟失效
        SNS_C_RenRen,                   //人人网
        SNS_C_DouBan,                   //豆瓣

        /// <summary>
        /// Restarting at 100 keeps the system channels apart from the standalone range.
        /// </summary>
        SNS_C_Message = 100,            //系统短信
        SNS_C_Mail,                     //系统邮件
        SNS_C_Clipboard,                //Clipboard
        SNS_C_SocialNetWork,            //文本
    }
}
