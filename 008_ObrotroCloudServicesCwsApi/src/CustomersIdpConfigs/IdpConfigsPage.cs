/*
 * Presents identity-provider configurations as a page of Items with a continuation token, while
 * also inheriting the single-configuration fields. One constructor starts an empty page. The other
 * turns one configuration into a one-item page that mirrors its fields.
 */
namespace Obrotro.CloudServices.Cws.Api.CustomersIdpConfigs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;

    public sealed class IdpConfigsPage
        : IdpConfigsModel
    {
        public IEnumerable<IdpConfigsModel> Items { get; set; }

        public IdpConfigsPage()
        {
            ContinuationToken = null;

            // Items starts as an empty sequence rather than null, so enumerating a new page yields
            // nothing instead of throwing.
            Items = Enumerable.Empty<IdpConfigsModel>();
        }

        public IdpConfigsPage(IdpConfigsModel config)
        {
            ContinuationToken = null;

            CustomerId = config.CustomerId;
            Guid = config.Guid;
            // The list is assigned by reference, so later changes to config.IdpConfigs show
            // through this page.
            IdpConfigs = config.IdpConfigs;
            IdpNickname = config.IdpNickname;
            Items = new IdpConfigsModel[] { config };
            OrgId = config.OrgId;
        }

        public string ContinuationToken { get; set; }

        internal static IdpConfigsPage Sample
        {
            get
            {
                IdpConfigsPage s = new IdpConfigsPage();

                s.Items = new IdpConfigsModel[] { IdpConfigsModel.Sample };
                s.ContinuationToken = "ContinuationToken";

                return s;
            }
        }
    }
}
