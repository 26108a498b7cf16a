/*
 * Numbers the discovery channels a protobuf message field can name, from 0 through 22 with no
 * gaps, and the number is what goes on the wire. The OriginalName string is the name that JSON
 * text and reflection use.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Messages {

  public enum DiscoverySource2 {
    /// <summary>
    /// An unset field decodes to this zero member, while a number above 22 from other data still
    /// reads as a DiscoverySource2 value for which Enum.IsDefined is false.
    /// </summary>
    [pbr::OriginalName("DISCOVERY_SOURCE_UNKNOWN")] DiscoverySourceUnknown = 0,
    [pbr::OriginalName("FRIENDS_FAMILY")] FriendsFamily = 1,
    [pbr::OriginalName("YOUTUBE")] Youtube = 2,
    [pbr::OriginalName("NEWS_ARTICLE_BLOG")] NewsArticleBlog = 3,
    [pbr::OriginalName("INSTAGRAM")] Instagram = 4,
    [pbr::OriginalName("TIKTOK")] Tiktok = 5,
    [pbr::OriginalName("SEARCH_ENGINE")] SearchEngine = 6,
    [pbr::OriginalName("X_TWITTER")] XTwitter = 7,
    [pbr::OriginalName("OTHER_SOURCE")] OtherSource = 8,
    [pbr::OriginalName("AI")] Ai = 9,
    [pbr::OriginalName("REDDIT")] Reddit = 10,
    [pbr::OriginalName("PINTEREST")] Pinterest = 11,
    [pbr::OriginalName("WECHAT")] Wechat = 12,
    [pbr::OriginalName("DOUYIN")] Douyin = 13,
    [pbr::OriginalName("WEIBO")] Weibo = 14,
    [pbr::OriginalName("QQ")] Qq = 15,
    [pbr::OriginalName("XIAO_HONG_SHU")] XiaoHongShu = 16,
    [pbr::OriginalName("ZHIHU")] Zhihu = 17,
    [pbr::OriginalName("VK")] Vk = 18,
    [pbr::OriginalName("PODCAST")] Podcast = 19,
    [pbr::OriginalName("SOCIAL_MEDIA")] SocialMedia = 20,
    [pbr::OriginalName("OTHER_SOCIAL_MEDIA_SOURCE")] OtherSocialMediaSource = 21,
    /// <summary>
    /// This member holds the highest number, so a new member takes 23 onward, because renumbering
    /// an existing member changes what already stored values decode to.
    /// </summary>
    [pbr::OriginalName("FACEBOOK")] Facebook = 22,
  }
}

#endregion Designer generated code
