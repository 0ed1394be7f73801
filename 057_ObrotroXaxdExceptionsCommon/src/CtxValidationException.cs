/*
 * Carries a list of ValidationResult entries alongside a fixed resource message and renders them
 * all in ToString.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Obrotro.Xaxd.Exceptions.Common.Resources;

namespace Obrotro.Xaxd.Exceptions.Common
{
    public class CtxValidationException : ValidationException
    {
        private readonly List<ValidationResult> _validationResults = new List<ValidationResult>();

        public IEnumerable<ValidationResult> ValidationResults
        {
            get { return _validationResults; }
        }

        /// <summary>
        /// Initialize CtxValidationException
        /// </summary>
        /// <param name="validationResults">ValidationResults object passed in from validation failure</param>
        public CtxValidationException(List<ValidationResult> validationResults) : base(CommonResources.ObjectValidationFailed)
        {
            // A null list leaves the collection empty. Otherwise the entries are copied in, so
            // later changes to the caller's list are not seen here.
            if (validationResults != null)
            {
                _validationResults.AddRange(validationResults);
            }
        }

        /// <summary>
        /// Replaces the default text, so the output has no type name or stack trace. Each result
        /// adds ". " and then its comma-joined member names and ": " before its error. For example,
        /// members Name and Age with error "Required" give "&lt;Message&gt;. Name,Age: Required".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(Message);

            if (_validationResults != null)
            {
                foreach (ValidationResult validationResult in _validationResults)
                {
                    string memberNames = "";
                    if (validationResult.MemberNames != null)
                    {
                        memberNames = string.Join(",", validationResult.MemberNames.ToArray());
                        memberNames += ": ";
                    }
                    sb.Append(". ");
                    sb.Append(memberNames + validationResult.ErrorMessage);
                }
            }

            return sb.ToString();
        }
    }
}
