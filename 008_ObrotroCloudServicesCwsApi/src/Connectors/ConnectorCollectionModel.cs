/*
 * Lists connectors through the Items property inherited from CollectionResult<ConnectorModel>;
 * Sample fills it with a one-element List holding ConnectorModel.Sample.
 */
using Obrotro.CloudServices.ApiModels;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.Connectors
{
    public sealed class ConnectorCollectionModel : CollectionResult<ConnectorModel>
    {
        internal static ConnectorCollectionModel Sample
        {
            get
            {
                return new ConnectorCollectionModel
                {
                    Items = new List<ConnectorModel>
                    {
                        ConnectorModel.Sample
                    }
                };
            }
        }
    }
}
