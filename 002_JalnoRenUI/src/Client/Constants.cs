/*
 * Holds the client's fixed settings as public static fields: service and page addresses, product
 * names, registry value names, a relative folder and executable name for an external accounting
 * program, and the message strings the UI shows. The fields are static rather than const, which is
 * what lets the static constructor assign them. That constructor runs once, after every field
 * initializer, and reads the application config file. Two keys there can switch the two Visibility
 * fields from Collapsed to Visible, and four keys can replace default service addresses. Other
 * code therefore reads the overridden values, never the defaults they replaced.
 */
using System;
using System.Configuration;
using System.Windows;

namespace JalnoRen.UI.Client
{
    /// <summary>
    /// 不能变动的常量
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// 学校的UID
        /// </summary>
        public static Guid SchoolUID = new Guid("00000000-0000-0000-0000-000000000000");
        /// <summary>
        /// 版本号
        /// </summary>
        public static Int32 Version = 26002;
        /// <summary>
        /// 试卷版本编号
        /// </summary>
        public static Int32 PaperVersion = 100;
        /// <summary>
        /// 英文厂商名
        /// </summary>
        public static string EN_ManufactureName = "exampleedu";
        /// <summary>
        /// 软件的英文名
        /// </summary>
        public static string EN_SoftwareName = "example7day";
        /// <summary>
        /// 登录窗口的标题
        /// </summary>
        public static string LoginTitle = "示例教育会计过关软件桌面版";
        /// <summary>
        /// 标题
        /// </summary>
        public static string Title = "示例教育会计考试系列软件客服QQ 10000";
        /// <summary>
        /// 登录时的Url
        /// </summary>
        public static string LoginUrl = "http://loginservices.exam.example/LoginService.svc";
        /// <summary>
        /// 注册时的Url
        /// </summary>
        public static string RegisterUrl = "http://book.exam.example/Account/Regist";

        /// <summary>
        /// Address of the data service; the static constructor can replace it from the config file,
        /// so the value written here is only the default.
        /// </summary>
        public static string DataServiceUrl = "http://dataservices.exam.example/DataService.svc";
        /// <summary>
        /// 资讯服务的url
        /// </summary>
        public static string InformationServiceUrl = "http://www.exam.example";
        /// <summary>
        /// 获取链接的Url
        /// </summary>
        public static string TorvavikURL = "http://www.exam.example";
        /// <summary>
        /// 问答、视频、课程大纲页面的基地址（以"/"结尾）
        /// </summary>
        public static string EvdaLioURL = "http://www.exam.example/";
        /// <summary>
        /// 获取网校教材链接的Url
        /// </summary>
        public static string ZJBookURL = "http://www.exam.example";

        /// <summary>
        /// 查看教材的Url
        /// </summary>
        public static string TeachingURL = "http://www.exam.example/JalnoRen/TeachingUrl";

        /// <summary>
        /// PurchaseURL and the two addresses below are not read from the config file, so changing
        /// them means editing this file.
        /// </summary>
        public static string PurchaseURL = "http://www.exam.example/JalnoRen/PurchaseUrl";
        public static string OnlineCustomerServiceUrl = "http://www.exam.example/JalnoRen/OnlineCustomerService";
        public static string CommentsAndSuggestionsUrl = "http://www.exam.example/JalnoRen/CommentsAndSuggestions";
        
        //获取用友安装目录
        
        public static string ACEAppFolder = @"示例软件\sample\会计电算化";

        /// <summary>
        /// Bare file name with no directory; ACEAppFolder above is likewise a relative folder path,
        /// not an absolute one.
        /// </summary>
        public static string ACEAppExe = @"renledor.exe";

        /// <summary>
        /// 实务软件标题
        /// </summary>
        public static string[] ShiwuTitle = new string[] { "初级会计电算化" };

        //是否显示金蝶
        public static Visibility ShowJindie = Visibility.Collapsed;

        //是否显示用友
        public static Visibility ShowYongyou = Visibility.Collapsed;

        /// <summary>
        /// 不能加载用户注册表
        /// </summary>
        public static string CannotLoadUserReg = "无法加载用户注册表项";

        /// <summary>
        /// 用户初始化状态在注册表的名称
        /// </summary>
        public static string RegUserInited = "inited";


        /// <summary>
        /// 答题功能是否可以用的注册表项
        /// </summary>
        public static string RegAllowedRes = "allowed_res";

        /// <summary>
        /// 用户收藏的课程的注册表名称
        /// </summary>
        public static string RegFavorite = "favorite_programs";

        /// <summary>
        /// 错误的用户名或密码
        /// </summary>
        public static string InvalidUserNameOrPassword = "错误的用户名或密码";

        /// <summary>
        /// 网络异常
        /// </summary>
        public static string NetworkError = "网络异常";

        /// <summary>
        /// 没有填写用户名或密码
        /// </summary>
        public static string NeedUserNameOrPassword = "请输入用户名和密码";


        /// <summary>
        /// 考试目录的根文件
        /// </summary>
        public static string File_ProgramCategory = "root.pkg";

        /// <summary>
        /// 找不到考试目录根文件的消息
        /// </summary>
        public static string MissingProgramCategoriesRootFile = "找不到课程分类文件";

        /// <summary>
        /// 需要至少收藏一门课程消息
        /// </summary>
        public static string NeedAtLeastOnFavorite = "需要选择至少一科考试";

        /// <summary>
        /// 读取注册表时遇到错误
        /// </summary>
        public static string ErrorWhenReadRegistry = "在读取注册表时发生错误";

        public static string ErrorWhenLoadBaseReg="程序无法访问注册表";
        public static string ErrorWhenReadUserRegistry="程序无法访问用户注册表";

        public static string FavoriteSelectionTitle="选择您感兴趣的考试";

        public static string CourseDownloaded="课程下载成功";

        public static string OpenProgramError_InvalidObject="无法打开该考试，格式错误";
        public static string CourseFileMissing = "课程文件丢失";
        public static string CannotDownloadCourse="不能下载该课程";

        public static string CannotActiveClientWhenTry="试用时不可以激活，请登录";
        public static string CannotActiveClientWhenNotLogin = "需要登录才可以激活，请登录";
        public static string CannotActiveClientWhenNotOnline = "离线试用状态不能激活，请登录";

        public static string Hint_Activating = "正在激活，请稍后……";
        public static string Hint_ActivationSUccess = "激活成功";

        public static string Hint_NoNeedToUpdateCourse = "没有课程需要更新";
        public static string UnkownCourseUpdated = "更新过程中遇到无法识别的课程";
        public static string Hint_Updating = "正在更新课程";
        public static string Hint_UpdateFinished = "课程已经更新完成";
        public static string Hint_RestartApplication = "课程已经更新，请重新登录";

        public static string PaperType_Simulation = "模拟考场";
        public static string PaperType_Steps = "章节练习";

        /// <summary>
        /// Unlike the messages around it, this value equals its own field name rather than display
        /// text.
        /// </summary>
        public static string Debug_OpenProgram = "Debug_OpenProgram";

        public static string CannotReadFromStair = "用户学习阶梯系统初始化失败";

        /// <summary>
        /// 无法识别的套题
        /// </summary>
        public static string OpenPaperError_InvlidPaper = "无法识别的试卷";


        public static string Debug_OpenPaper="Debug_OpenPaper";


        public static string Paper_NoQuestion = "本套试题暂不对试用版学员开放，请购买正版激活码！";


        /// <summary>
        /// A literal marker of hash and bar characters, not a sentence like its neighbours.
        /// </summary>
        public static string BlankMask = "####||||####";

        /// <summary>
        /// 没有所有题目进行作答
        /// </summary>
        public static string NotAllQstnAnswered = "您还没有回答全部问题， 要现在提交吗?";

        public static string CourseNotActived = "课程没有激活，请先激活";

        /// <summary>
        /// 错题集
        /// </summary>
        public static string Title_ErrorStair = "错题全集";
        public static string HomeViewName = "主页";

        public static string OpenStairError_InvalidObject = "无法识别的错题合集";

        /// <summary>
        /// 收藏的合集
        /// </summary>
        public static string Title_FavoriteStair = "收藏的题目";

        /// <summary>
        /// 建议练习的合集
        /// </summary>
        public static string Title_SuggestedStair = "推荐题目合集";
        /// <summary>
        /// 建议重做的错题合集
        /// </summary>
        public static string Title_SuggestedErrorStair = "推荐错题合集";
        public static string Title_HighRiskErrorStair = "高频错题合集";

        //偷看过的题目
        public static string Title_PeekedStair = "偷看过的题目合集";

        /// <summary>
        /// 没有找到用友会计电算化
        /// </summary>
        public static string ACEAPPNotInstalled="没有找到用友会计电算化程序，请安装!";
        public static string JindieAPPNotInstalled="没有找到金蝶会计电算化程序，请安装!";
        /// <summary>
        /// Message text for reaching the trial limit; the numeric limit itself is StairTrialLimit
        /// below, the only integer among these message fields.
        /// </summary>
        public static string TriedStairsExccedLimit="您已经达到该功能的操作上限,请激活使用";
        public static int StairTrialLimit=2;

        public static string DownloadRootPkgError="无法从网络下载课程目录，如果是第一次使用请保证网络连接正常";

        public static string CannotOpenUpdator="检测到客户端需要更新，但无法打开更新工具";
        public static string CannotGetUpdationList="无法获取更新清单，请确认网络连接正常";
        public static string CannotLoadPartOfCourse="无法加载部分课程资源，请与管理员联系";

        /// <summary>
        /// 注册表中的版本号项目
        /// </summary>
        public static string RegVersionNumber="VersionNumber";

        /// <summary>
        /// Name of the registry value, not its content; the paper version number held in code is
        /// PaperVersion.
        /// </summary>
        public static string RegPaperVersionNumber="PaperVersionNumber";

        public static string CannotLoadBaseReg="无法读取注册表";

        /// <summary>
        /// Shown when a user name is already in use.
        /// </summary>
        public static string UserNameInUse="此用户名已经在使用";

        public static string SyncExerciseListViewTitle = "综合练习";
        /// <summary>
        /// Runs once, before the first access to any static member of Constants and after all the
        /// field initializers above, so the defaults are already set when the config is read. An
        /// exception thrown here would surface as a TypeInitializationException on every later
        /// access to the class.
        /// </summary>
        static Constants()
        {
            // AppSettings gives null for a missing key, and string == is exact and case-sensitive,
            // so only the value "1" makes this Visible; "true", " 1" or an absent key all leave it
            // Collapsed.
            var jindie = ConfigurationManager.AppSettings["showjindie"];
            if (jindie == "1") ShowJindie = Visibility.Visible;

            // Same rule, read independently, so either Visibility field can be switched on without
            // the other.
            var yongyou = ConfigurationManager.AppSettings["showyongyou"];
            if (yongyou == "1") ShowYongyou = Visibility.Visible;

            // Optional overrides of the service addresses (e.g. the stand-in stubs/JalnoRenServer).
            LoginUrl = ConfigurationManager.AppSettings["LoginUrl"] ?? LoginUrl;
            // ?? keeps the default only when the key is missing; a key present with any value
            // replaces the default unchecked.
            RegisterUrl = ConfigurationManager.AppSettings["RegisterUrl"] ?? RegisterUrl;
            DataServiceUrl = ConfigurationManager.AppSettings["DataServiceUrl"] ?? DataServiceUrl;
            // TorvavikURL, EvdaLioURL, ZJBookURL and the other page addresses share the default
            // host but are not overridden here, so pointing the services at another server leaves
            // them unchanged.
            InformationServiceUrl = ConfigurationManager.AppSettings["InformationServiceUrl"] ?? InformationServiceUrl;
        }
    }
}
