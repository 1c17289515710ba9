/*
 * Holds the game's tuning constants as public static fields: money and income scaling, development
 * speed, scoring, upkeep costs, player-count factors, in-game time, ads and sharing, day and night
 * colours, rankings and UI resources. Because every field is static, one copy is shared by the
 * whole game and can be read without any instance of this component. None of the fields is
 * readonly or const, so any code can reassign them at runtime. devTime and clickDevSpeed are
 * computed from progress_finish when the class is initialized.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameDefine : MonoBehaviour
{
    public static int startTraitPoint = 3;//出生特质点数

    public static float traitEffect = 10f;  //特质对属性的影响

    //金钱相关
    public static int startMoney = 888888888;   //起始金钱888888888
    /// <summary>
    /// 2,000,000,000 sits just below int.MaxValue (2,147,483,647), so an int holding this cap has
    /// about 147 million of headroom before it overflows.
    /// </summary>
    public static int maxMoney = 2000000000;  //前期最大金钱
    public static int StartExpExchangeMoney = 50;   //初始经验兑换金钱比
    /// <summary>
    /// One multiplier per game stage, indexed 0 to 7. The integer literals such as 48 are converted
    /// to float implicitly.
    /// </summary>
    public static float[] MoneyScale = new float[] { 1f, 2f, 4f, 26f, 48, 93, 109, 150 };   //游戏不同阶段对应的收入系数
    /// <summary>
    /// This value is 20% of progress_finish, and progress_2 is 80% of it, so the three bar points
    /// rise in order.
    /// </summary>
    public static float progress_1 = 2000;   //进度条节点一
    public static float progress_2 = 8000;   //进度条节点二
    /// <summary>
    /// Static field initializers run from top to bottom, so this must stay above devTime and
    /// clickDevSpeed. If it were moved below them, they would read 0 and both would become 0.
    /// </summary>
    public static float progress_finish = 10000; //进度条完成度

    //开发相关
    public static float devTime = progress_finish/150; //每秒增加的进度值
    /// <summary>
    /// 10000 / 1620 ≈ 6.17, then / 0.02 ≈ 308.6 progress per click. Compare devTime, which is 10000
    /// / 150 ≈ 66.7 per second, so the bar fills in 150 seconds with no clicks.
    /// </summary>
    public static float clickDevSpeed = progress_finish/1620/0.02f;//点击开发进度条，增加的进度值
    //工作时间(分钟)
    public static int[] workingTime = new int[] { 180, 15, 4 };
    public static float perWorldTime = 1f; //游戏时间按分钟转的秒数
    //上架审核时间
    public static int sellTime = 15;    //上架后审核时间，单位分钟
    public static int sellTime_min = 15;    //上架后审核时间，单位分钟
    //分数系统
    public static float standardScore = 1000f;  //总分数标准
    public static float[] scores = new float[] { 100f, 100f, 100f };
    public static int[] player = new int[] { 400, 400, 400 }; //游戏玩家类型

    //支出系数
    public static float dailyPay = 25f; //第三工种每分钟工资
    public static float payRate = 0.03f;    //维护费系数
    /// <summary>
    /// With the 0.03 base rate, six reductions of 0.005 would bring the upkeep rate to zero.
    /// </summary>
    public static float payRateOff = 0.005f;    //维护费降低系数，每研发一个新游戏降低0.5%
    public static float[] payRateExScore = new float[] { 100, 2000 };  //维护费与玩家规模相关度的分数范围
    public static float payRateEx = 0.12f;  //维护费与玩家规模相关度

    //玩家类型相关
    public static float[] playerExScore = new float[] { 100, 2000 };  //玩家规模受玩法评分影响度的分数范围
    public static float playerFactorEx = 20;  //玩家规模受玩法评分影响度
    //核心玩家
    public static float[] mainPlayerScore = new float[] { 100, 2000 };  //收入受玩法评分影响度的分数范围
    public static float mainPlayerFactor = 0.04f;  //收入受玩法评分影响度
    public static int[] mainPlayerEvent = new int[] { 12, 10000 }; //核心客户收入随机因子的分数范围
    public static float[] mainPlayerRandFactor = new float[] { 0.03f, 0.1f };//核心客户收入随机因子
    //经验初始获得速度
    public static float ExpBase = 10;//经验获取的基础值
    public static float[] ExpFactor = new float[] { 0.9f, 1.1f };   //经验获取的随机浮动
    public static int[] expEvent = new int[] { 334, 10000 };   //经验收入随机因子的分数范围
    public static float[] expRandFactor = new float[] { 0.21f, 0.22f };//经验收入随机因子
    //分数1玩家
    public static float[] score1Event = new float[] { 100, 900 };   //分数1收入随机因子的分数范围
    public static float[] score2Event = new float[] { 100, 900 };   //分数2收入随机因子的分数范围
    public static float[] score3Event = new float[] { 50, 300 };   //分数3收入随机因子的分数范围
    public static float[] score1Factor = new float[] { 0.02f, 0.05f };//分数1收入随机因子
    //分数2玩家
    public static float[] score2Factor = new float[] { 0.02f, 0.05f };//分数2收入随机因子
    //分数3玩家
    public static float[] score3Factor = new float[] { 0.04f, 0.08f };//分数3收入随机因子
    //基础玩家波动
    public static float playerFactor_min_min = 0.2f;
    public static float playerFactor_min_max = 0.5f;
    public static float playerFactor_max_min = 1f;
    public static float playerFactor_max_max = 1.6f;

    //合适度
    public static float suitableFactor = 0.15f;     //最佳合适度下，工作效率提升幅度15%

    //游戏种植相关
    public static int plantPeriod = 10;     //种植周期10天
    public static int plantExp = 3;     //种植中游戏每小时获得3点经验
    //游戏获取更多玩家
    public static int maxADPlayer = 5000000;    //游戏玩家最大数
    public static int minAddADPlayer = 10000;   //投放广告时最低使玩家上升到这个数值
    public static float[] lowADEvent = new float[] { 100, 1000 };    //投放广告后的收入随机因子的分数范围
    public static float lowADFactor = 0.010f;   //投放广告后的收入随机因子

    //游戏时间设定
    public static int[] worldStartTime = new int[] { 1, 1, 1, 1, 1 };   //游戏初始时间
    /// <summary>
    /// Both durations are in real seconds. A week takes 50 s, which is not 7 × oneDayTime (35 s),
    /// so weeks and days are timed separately.
    /// </summary>
    public static float oneWeekTime = 50f; //游戏时间一周的实际等待 (秒)
    public static float oneDayTime = 5f; //游戏时间一天的实际等待 (秒)
    public static int[] DayTime = new int[] { 40, 15 };    //白天黑夜相隔时长

    //广告相关
    public static int awardTime = 150;   //广告领奖时限
    public static int awardExp = 54;   //广告领奖经验
    //分享相关
    public static int shareAward = 200; //通过分享获得的人均研发费倍数
    public static int shareAwardTimes = 1;  //通过分享获得的次数

    //昼夜相关参数
    public static Color dayColor = new Color(1f, 1f, 1f);
    /// <summary>
    /// The three-argument Color constructor sets alpha to 1, so night and day differ only in RGB.
    /// </summary>
    public static Color nightColor = new Color(0.32f, 0.32f, 0.32f);
    public static Color nightSkyColor = new Color(0.32f, 0.32f, 0.32f);

    //每月需支出金额
    public static int monthlyCost = 2000;   //每月支出
    public static int[] monthlyDate = new int[] { 3, 1, 1 };

    public static int[] yearHotDate1 = new int[] { 4, 8, 12 };    //年度游戏热度参考1
    public static int[] yearHotDate2 = new int[] { 1, 1, 1 };    //年度游戏热度参考2

    public static int personTop = 10;   //排名只取10名
    public static int marketTop = 50;   //市场排名只取50名
    /// <summary>
    /// Market ranking IDs are taken from this range, which keeps them apart from small indices such
    /// as personTop.
    /// </summary>
    public static int marketIDBase = 1000000;   //市场排名的id取值区间

    public static int newsNum = 30;  //游戏新闻长度

    public static float iosPlayerFactor = 2;      //ios玩家规模常数
    /// <summary>
    /// iosDeviceIndex, awakeDeviceIndex and homeIndex are plain indices defined here; the code that
    /// uses them decides what they select.
    /// </summary>
    public static int iosDeviceIndex = 0;
    public static int awakeDeviceIndex = 8;
    public static int homeIndex = 9;

    /// <summary>
    /// Both paths are resource strings that select the progress bar art, one for the design phase
    /// and one for development.
    /// </summary>
    public static string design_jindu = "ui/art/jindu1";  //进度条进度为设计时的颜色
    public static string dev_jindu = "ui/art/jindu"; //进度条进度为开发时的颜色
    public static float window_delay = 0.02f; //窗口跳出间隔。
    public static float[] hotBackTypeFactor = new float[] { 0.3f, 1.0f };   //主机热销因子
    public static float[] yearHotTypeFactor = new float[] { 0.5f, 2f };   //主机年度热销因子

    public static int maxYear = 20; //最大年

    public static string focusCode = "DEAX2950AQ";  //关注代码

    public static int focusAwardExp = 200;  //关注奖励经验。
}
