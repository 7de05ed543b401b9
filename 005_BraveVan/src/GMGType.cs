using System;
using System.Collections.Generic;

namespace BraveVan
{
    /// <summary>
    /// 角标类型
    /// </summary>
    public enum GMGUnitType
    {
        /// <summary>
        /// Badges start at 1, so default(GMGUnitType) is 0 and matches no named badge.
        /// </summary>
        Normal = 1,     //正常
        Hot = 2,          //热门
        Recommend = 3,//推荐
        New = 4,          //最新
        FirstPublish = 5,// 独家首发
    }



    /// <summary>
    /// GMG - 广告组
    /// </summary>
    public struct GMGFormData
    {
        /// <summary>
        /// 横幅列表
        /// </summary>
        public Dictionary<int, GMGUnitData> bannerList;
        /// <summary>
        /// 第一个栏目列表
        /// </summary>
        public Dictionary<int, GMGUnitData> topic1List;
        /// <summary>
        /// 第二个栏目列表
        /// </summary>
        public Dictionary<int, GMGUnitData> topic2List;

        public int skinStyle;

        /// <summary>
        /// 壁纸大图
        /// </summary>
        public string topic1Pic;
    }
    /// <summary>
    /// As a struct it is copied by value, and unset Uri and string fields are null.
    /// </summary>
    public struct GMGUnitData
    {
        public Uri downLoadUrl;
        public Uri iconUrl;
        public GMGUnitType cornerType;
        public string gameName;
        public Uri landscapeBannerUrl;
        public Uri portraitBannerUrl;

        public string gameAppkey;
    }
}
