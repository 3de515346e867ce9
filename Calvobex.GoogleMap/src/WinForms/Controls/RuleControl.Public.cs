/*
 * Asks the rule service for the close state when a locally evaluated close rule comes out
 * restricted, and keeps the answer only under the condition below.
 */
namespace Calvobex.GoogleMap.WinForms.Controls
{
    using Data;
    using System.Threading.Tasks;

    internal partial class RuleControl
    {
        /// <summary>
        /// 向服务查询关闭状态
        /// </summary>
        /// <returns>查询任务</returns>
        private async Task QueryServerStateAsync()
        {
            ServiceRequest request = new ServiceRequest(this.hideWhenLoading, this.serviceType);
            string query = RequestSerializer.Serialize(request);

            ServiceResult result = await RuleServiceClient.QueryAsync(this.serviceUrl, this.Text, query, this.resourceQuery, request, this.DeviceData);

            // The service result replaces the local state only when the options are authoritative
            // or the service returned the default state; otherwise the local result stands.
            if (RuleServiceOptions.IsAuthoritative() || result.State == default(CloseStateType))
            {
                this.closeState.Value = result.State;
            }
        }
    }
}
