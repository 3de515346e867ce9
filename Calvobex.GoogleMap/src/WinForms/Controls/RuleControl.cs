/*
 * Declares the configuration and bindable state shared across this partial class, which evaluates
 * rule text for display. The constructor stores the callback and service settings, serializes the
 * resource manager once for service queries, and gives each bindable holder its starting value.
 * The update loop then waits a random delay between the two interval bounds, loads the rule state
 * and requests refreshes every UpdateDataMinutes. It raises DataRefreshRequested when there are
 * subscribers and calls the callback otherwise. The close state it reads is written both by local
 * evaluation and by the service query.
 */
namespace Calvobex.GoogleMap.WinForms.Controls
{
    using Calvobex.GoogleMap.Data;
    using System;

    /// <summary>
    /// 规则判断
    /// </summary>
    internal partial class RuleControl : BaseDisplayControl
    {
        /// <summary>
        /// 首次更新前最短等待分钟数
        /// </summary>
        private static readonly int IntervalTimeMinutes;

        /// <summary>
        /// 首次更新前最长等待分钟数
        /// </summary>
        private static readonly int MaxIntervalTimeMinutes;

        /// <summary>
        /// 数据更新间隔分钟数
        /// </summary>
        private static readonly int UpdateDataMinutes;

        /// <summary>
        /// 函数事件
        /// </summary>
        private readonly MapCommon.UpdateDataCallback updateDataAction;

        /// <summary>
        /// 服务URL
        /// </summary>
        private readonly string serviceUrl;

        /// <summary>
        /// 资源
        /// </summary>
        private readonly ResourceManager resourceManager;

        /// <summary>
        /// 资源请求参数
        /// </summary>
        private readonly string resourceQuery;

        /// <summary>
        /// 服务类型
        /// </summary>
        private readonly string serviceType;

        /// <summary>
        /// 隐藏加载图层
        /// </summary>
        private readonly bool hideWhenLoading;

        /// <summary>
        /// 数据
        /// </summary>
        private readonly BindeExecutor<DeviceInfo> deviceData;

        /// <summary>
        /// 提示信息
        /// </summary>
        private readonly BindeExecutor<bool> noticeFlashing;

        /// <summary>
        /// 开关状态
        /// </summary>
        private readonly BindeExecutor<CloseStateType> closeState;

        /// <summary>
        /// 倒计时
        /// </summary>
        private readonly BindeExecutor<CountdownState> countdown;

        /// <summary>
        /// ID
        /// </summary>
        private readonly BindeExecutor<int> whenDidYouGoFacilityId;

        /// <summary>
        /// 数据是否已更新
        /// </summary>
        private readonly BindeExecutor<bool> isDataUpdated;

        /// <summary>
        /// 文本
        /// </summary>
        private readonly BindeExecutor<string> text;

        /// <summary>
        /// 请求刷新数据
        /// </summary>
        internal event EventHandler DataRefreshRequested;

        /// <summary>
        /// 实例
        /// </summary>
        /// <param name="updateDataAction">外部双击事件</param>
        /// <param name="serviceUrl">服务接口地址</param>
        /// <param name="resourceManager">资源管理对象</param>
        /// <param name="serviceType">服务接口类型</param>
        /// <param name="hideWhenLoading">是否隐藏加载时图层</param>
        internal RuleControl(MapCommon.UpdateDataCallback updateDataAction, string serviceUrl, ResourceManager resourceManager, string serviceType, bool hideWhenLoading)
            : base(default(int?))
        {
            // The callback runs once when there is no cancellation source, and otherwise only when
            // DataRefreshRequested has no subscribers.
            this.updateDataAction = updateDataAction;
            this.serviceUrl = serviceUrl;
            // A new ResourceManager is built from the argument, and the query string is serialized
            // from that new instance here once; it is not recomputed later.
            this.resourceManager = new ResourceManager(resourceManager);
            this.resourceQuery = RequestSerializer.Serialize(this.resourceManager);
            this.serviceType = serviceType;
            this.hideWhenLoading = hideWhenLoading;
            // Device data starts null until assigned through DeviceData, and its current value is
            // passed to each service query.
            this.deviceData = new BindeExecutor<DeviceInfo>(null);
            this.noticeFlashing = new BindeExecutor<bool>(true);
            // Close state and countdown start at their type defaults until LoadRuleStateAsync
            // first resets them.
            this.closeState = new BindeExecutor<CloseStateType>(default(CloseStateType));
            this.countdown = new BindeExecutor<CountdownState>(default(CountdownState));
            this.whenDidYouGoFacilityId = new BindeExecutor<int>(0);
            // Stays false until the update loop finishes its first load.
            this.isDataUpdated = new BindeExecutor<bool>(false);
            // With empty text, LoadRuleStateAsync stops right after its reset.
            this.text = new BindeExecutor<string>(string.Empty);
        }
    }
}
