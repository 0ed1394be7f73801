/*
 * One forest with its provider, connectivity text and agent count, listed by GetForestsModel.
 */
namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetForestModel
    {
        public string ForestName { get; set; }

        public string Provider { get; set; }

        public string Connectivity { get; set; }

        public int AgentCount { get; set; }
    }
}
