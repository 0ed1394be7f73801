/*
 * Defines the request and result shapes for creating demo users and cleaning them up. These are a
 * name-and-email user model, the created account's details, a cleanup filter and cleanup result
 * that both carry a NextToken, and a receiver create request that nests the user model. Each type
 * exposes an internal Sample built fresh on every read.
 */
using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.DemoSubscriptionModels
{
    public sealed class CreateDemoUserModel
    {
        /// <summary>
        /// Only FirstName is required, so LastName and EmailAddress may be left null.
        /// </summary>
        [Required]
        [Sanitize]
        [Name]
        public string FirstName { get; set; }

        [Sanitize]
        [Name]
        public string LastName { get; set; }

        [Sanitize]
        [EmailAddress]
        public string EmailAddress { get; set; }

        internal static CreateDemoUserModel Sample
        {
            get
            {
                return new CreateDemoUserModel()
                {
                    FirstName = "Alex",
                    LastName = "Sample",
                    EmailAddress = "alex.sample@mail.example"
                };
            }
        }
    }

    public sealed class CreateDemoUserResultModel
    {
        /// <summary>
        /// No field of this result model carries a validation or Sanitize attribute, and the sample
        /// leaves Server unset.
        /// </summary>
        public string Identity { get; set; }

        public string AccountName { get; set; }

        public string UserPrincipalName { get; set; }

        public string DisplayName { get; set; }

        public string EmailAddress { get; set; }

        public string Password { get; set; }

        public string Server { get; set; }

        internal static CreateDemoUserResultModel Sample
        {
            get
            {
                return new CreateDemoUserResultModel()
                {
                    Identity = "obrotro/AD/corp.example/eng.corp.example/S-1-5-21-1234-512",
                    AccountName = "Alex.Sample",
                    UserPrincipalName = "Alex.Sample",
                    DisplayName = "Alex Sample",
                    EmailAddress = "alex.sample@mail.example",
                    Password = "Password@123!@$#",
                };
            }
        }
    }

    public sealed class ReceiverDemoCleanupResultModel
    {
        public string NextToken { get; set; }


        public IList<string> Errors { get; set; }

        internal static ReceiverDemoCleanupResultModel Sample
        {
            get
            {
                ReceiverDemoCleanupResultModel s = new ReceiverDemoCleanupResultModel();
                s.NextToken = "";
                // A string array satisfies IList<string> but is fixed-size, so calling Add or
                // Remove on these Errors throws NotSupportedException.
                s.Errors = new string[] { "Service is not available" };
                return s;
            }
        }
    }

    public sealed class ReceiverDemoUserResultModel
    {
        public string User { get; set; }

        internal static ReceiverDemoUserResultModel Sample
        {
            get
            {
                return new ReceiverDemoUserResultModel()
                {
                    User = "alex.tech"
                };
            }
        }
    }

    public sealed class ReceiverDemoFilter
    {
        /// <summary>
        /// CutOffDate is kept as a string and checked by DataTimeOffsetType. The sample writes it
        /// month first with a 12-hour clock.
        /// </summary>
        [Required]
        [DataTimeOffsetType]
        public string CutOffDate { get; set; }

        /// <summary>
        /// Take has no range attribute and is 0 when not supplied.
        /// </summary>
        public int Take { get; set; }

        public string NextToken { get; set; }

        internal static ReceiverDemoFilter Sample
        {
            get
            {
                return new ReceiverDemoFilter()
                {
                    CutOffDate = "1/25/2016 10:04:59 PM",
                    Take = 1,
                    NextToken = "",
                };
            }
        }
    }

    public sealed class CreateReceiverDemoUserModel
    {
        [Required]
        public string WorkspaceId { get; set; }

        [Required]
        public string Forest { get; set; }

        [Required]
        public string Domain { get; set; }

        [Required]
        public string CompatibleIdentity { get; set; }

        /// <summary>
        /// Required only checks that User is present, so the nested FirstName requirement applies
        /// only if the nested object is validated as well.
        /// </summary>
        [Required]
        public CreateDemoUserModel User { get; set; }

        /// <summary>
        /// The password property is required but has no other check.
        /// </summary>
        [Required]
        public string password { get; set; }

        internal static CreateReceiverDemoUserModel Sample
        {
            get
            {
                return new CreateReceiverDemoUserModel()
                {
                    WorkspaceId = "0dfc6f50-6f62-412e-ab67-c7df6ed1217b",
                    CompatibleIdentity = "customer1",
                    Forest = "sample.example",
                    Domain = "sample.example",
                    User = new CreateDemoUserModel()
                    {
                        FirstName = "Alex",
                        LastName = "Sample",
                        EmailAddress = "alex.sample@demo.example"
                    },
                    password = "Password@123!@$#"
                };
            }
        }
    }
}
