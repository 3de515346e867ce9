/*
 * Runs the control's update cycle and turns its rule text into either a close state or a
 * countdown. UpdateDataAsync waits a random number of minutes and loads the rule state once. It
 * then loops until cancelled, requesting a refresh every UpdateDataMinutes while the close state
 * is not restricted. LoadRuleStateAsync clears the outputs, prefers a valid close rule over a
 * countdown rule, and queries the service when a restricted close rule's kind requires it.
 */
namespace Calvobex.GoogleMap.WinForms.Controls
{
    using Data;
    using System;
    using System.Threading.Tasks;

    internal partial class RuleControl
    {
        /// <summary>
        /// 提示信息
        /// </summary>
        internal bool NoticeFlashing { get => this.noticeFlashing.Value; }

        /// <summary>
        /// 关闭状态
        /// </summary>
        internal CloseStateType CloseState { get => this.closeState.Value; }

        /// <summary>
        /// 倒计时
        /// </summary>
        internal CountdownState Countdown { get => this.countdown.Value; }

        /// <summary>
        /// 前往的标记ID
        /// </summary>
        internal int WhenDidYouGoFacilityId { get => this.whenDidYouGoFacilityId.Value; }

        /// <summary>
        /// 数据是否已更新
        /// </summary>
        internal bool IsDataUpdated { get => this.isDataUpdated.Value; }

        /// <summary>
        /// 文本
        /// </summary>
        internal string Text { get => this.text.Value; set => this.text.Value = value; }

        /// <summary>
        /// 设备数据信息
        /// </summary>
        internal DeviceInfo DeviceData
        {
            get => this.deviceData.Value;

            set => this.deviceData.Value = value;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        protected override async void UpdateDataAsync()
        {
            // Cleared at the start and set true only after the first load; the branch without a
            // cancellation source never sets it back to true.
            this.isDataUpdated.Value = false;

            if (this.CancellationSource != null)
            {
                // Random.Next excludes its upper bound, so with bounds of 5 and 15 the initial
                // delay would be 5 to 14 minutes.
                int timeout = new Random().Next(IntervalTimeMinutes, MaxIntervalTimeMinutes);

                DateTime start = DateTime.UtcNow;

                // Polls every 10 seconds, so cancellation and the deadline are noticed only
                // between sleeps and the wait runs slightly past the timeout.
                while (!this.CancellationSource.IsCancellationRequested)
                {
                    var span = DateTime.UtcNow - start;
                    if (span.TotalMinutes > timeout)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(10 * 1000);
                }

                await this.LoadRuleStateAsync();
                this.isDataUpdated.Value = true;

                // The rule state is not reloaded inside this loop; each pass reads whatever
                // closeState holds at that moment.
                while (!this.CancellationSource.IsCancellationRequested)
                {
                    if (!CloseStateHelper.IsRestricted(this.closeState.Value))
                    {
                        // Subscribers to the event take precedence over the constructor callback.
                        if (this.DataRefreshRequested != null)
                        {
                            this.DataRefreshRequested.Invoke(this, new EventArgs());
                        }
                        else
                        {
                            this.updateDataAction();
                        }
                    }

                    // Restarting the clock makes each pass wait a little over UpdateDataMinutes
                    // before the next refresh.
                    start = DateTime.UtcNow;

                    while (!this.CancellationSource.IsCancellationRequested)
                    {
                        var span = DateTime.UtcNow - start;
                        if (span.TotalMinutes > UpdateDataMinutes)
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(10 * 1000);
                    }
                }
            }
            else
            {
                // Without a cancellation source the callback runs once, with no delay and no rule
                // evaluation.
                this.updateDataAction();
            }
        }

        /// <summary>
        /// 根据规则文本计算状态
        /// </summary>
        /// <returns>计算任务</returns>
        private async Task LoadRuleStateAsync()
        {
            // Outputs are reset first, so empty text or text with no valid rule leaves them
            // unknown.
            this.noticeFlashing.Value = true;
            this.closeState.Value = CloseStateType.Unknown;
            this.countdown.Value = CountdownState.Unknown;
            this.whenDidYouGoFacilityId.Value = 0;

            if (string.IsNullOrEmpty(this.Text))
            {
                return;
            }

            // Both rules are parsed from the same text; a valid close rule wins, and the countdown
            // then stays unknown.
            var closeRule = RuleParser.ParseCloseRule(this.Text);
            var countdownRule = RuleParser.ParseCountdownRule(this.Text);

            if (closeRule != null && closeRule.IsValid())
            {
                this.noticeFlashing.Value = true;
                this.closeState.Value = RuleEvaluator.Evaluate(closeRule, this.resourceManager);
                this.whenDidYouGoFacilityId.Value = 0;

                // An unrestricted result needs no confirmation from the service.
                if (!CloseStateHelper.IsRestricted(this.closeState.Value))
                {
                    return;
                }

                if (RuleControl.RequiresServerCheck(closeRule.Kind))
                {
                    await this.QueryServerStateAsync();
                }
            }
            else if (countdownRule != null && countdownRule.IsValid())
            {
                // The countdown path stops the notice flashing and records the facility ID that
                // the evaluator reports through its out parameter.
                this.noticeFlashing.Value = false;
                this.countdown.Value = RuleEvaluator.Evaluate(countdownRule, this.resourceManager, MapCommon.DefaultLimit, out int facilityId);
                this.whenDidYouGoFacilityId.Value = facilityId;
            }
        }
    }
}
