/*
 * Holds read-only string constants: a regular expression for pulling ed2k text out of input, and
 * URL format templates for the search sources.
 */
namespace JKVIPSP
{
    public class Global
    {
        public class _DATA_REGEXS
        {
            /// <summary>
            /// Captures everything after the literal "ed2k:" up to the last "ED2K" on the same
            /// line, because the (.+) group is greedy. Group 1 holds the captured text.
            /// </summary>
            public static readonly string eDonkeyED2K = "ed2k:(.+)ED2K";
        }

        public class _DATA_URL_FROMAT
        {
            /// <summary>
            /// For string.Format, {0} takes the search term and {1} the page number. The term is
            /// not escaped here.
            /// </summary>
            public static readonly string eDonkey_URL = "http://www.donkey4u.com//search/{0}?page={1}&mode=thumb";

            public static readonly string btcherry_URL = "http://www.btcherry.org/search?keyword={0}";

            /// <summary>
            /// The two torrent templates differ only in whether a page number follows the term as
            /// {1}.
            /// </summary>
            public static readonly string torrentkitty_URL_Page = "https://www.torrentkitty.tv/search/{0}/{1}";
            public static readonly string torrentkitty_URL_NoPage = "https://www.torrentkitty.tv/search/{0}/";
            /// <summary>
            /// Each template from here on targets the same search script and differs only in the wp
            /// and op values. {0} fills the final q parameter, while the earlier q stays empty.
            /// </summary>
            public static readonly string baiduwangpan_URL = "http://www.wangpansou.cn/s.php?wp=15&ty=gn&op=baipan&q=&q={0}";
            public static readonly string huaweiwangpan_URL = "http://www.wangpansou.cn/s.php?wp=6&ty=gn&op=dbank&q=&q={0}";
            public static readonly string xunleikuaichuan_URL = "http://www.wangpansou.cn/s.php?wp=4&ty=gn&op=kuaichuan&q=&q={0}";
            public static readonly string qqxuanfeng_URL = "http://www.wangpansou.cn/s.php?wp=30&ty=gn&op=xuanfeng&q=&q={0}";
            public static readonly string jinshankuaipan_URL = "http://www.wangpansou.cn/s.php?wp=11&ty=gn&op=kuaipan&q=&q={0}";
            public static readonly string qiannaowangpan_URL = "http://www.wangpansou.cn/s.php?wp=9&ty=gn&op=qiannao&q=&q={0}";
            public static readonly string yunpan360_URL = "http://www.wangpansou.cn/s.php?wp=3&ty=gn&op=360yun&q=&q={0}";
            public static readonly string tengxunweiyun_URL = "http://www.wangpansou.cn/s.php?wp=10&ty=gn&op=weiyun&q=&q={0}";
            public static readonly string yimuhe_URL = "http://www.wangpansou.cn/s.php?wp=5&ty=gn&op=yimuhe&q=&q={0}";
            public static readonly string chengtongwangpan_URL = "http://www.wangpansou.cn/s.php?wp=12&ty=gn&op=ctdisk&q=&q={0}";
            public static readonly string qianjunwanma_URL = "http://www.wangpansou.cn/s.php?wp=14&ty=gn&op=qjwm&q=&q={0}";
            public static readonly string yunfilewangpan_URL = "http://www.wangpansou.cn/s.php?wp=8&ty=gn&op=yunfile&q=&q={0}";
            public static readonly string vdiskweipan_URL = "http://www.wangpansou.cn/s.php?wp=7&ty=gn&op=vdisk&q=&q={0}";
            public static readonly string wangpan115_URL = "http://www.wangpansou.cn/s.php?wp=1&ty=gn&op=115&q=&q={0}";
            public static readonly string shengdawangpan_URL = "http://www.wangpansou.cn/s.php?wp=13&ty=gn&op=everbox&q=&q={0}";
            public static readonly string rayfile_URL = "http://www.wangpansou.cn/s.php?wp=2&ty=gn&op=rayfile&q=&q={0}";
        }
    }
}
