namespace Obrotro.ADIdentity.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Cryptography;

    using Fma.Sdk.CommonCmdlets;

    using Xaxd.Utils.SecretBuffer;

    public static class IdentityCommon
    {
        /// <summary>
        /// Converts the return record into non ReturnRecord object.
        /// </summary>
        /// <param name="returnRecord">The return record.</param>
        /// <returns>Concrete status</returns>
        public static AdIdentityStatus GetStatusFromReturnRecord(ReturnRecord returnRecord)
        {
            try
            {
                return (AdIdentityStatus)(Enum.Parse(typeof(AdIdentityStatus), returnRecord.ReturnValue));
            }
            catch (ArgumentException)
            {
                return AdIdentityStatus.ADServiceDatabaseError;
            }
        }
        internal static ReturnRecord GenerateComputerName(IdentityPool identityPool, int index, out string computerName)
        {
            computerName = null;
            if (identityPool.NamingSchemeType == ADIdentityNamingScheme.None)
            {
                return ReturnRecord.CreateRecord(AdIdentityStatus.NamingSchemeNotSpecifiedForIdentityPool);
            }

            var first = identityPool.NamingScheme.IndexOf('#');
            var last = identityPool.NamingScheme.LastIndexOf('#');
            if (first == -1 || last == -1)
            {
                return ReturnRecord.CreateRecord(AdIdentityStatus.ImproperNamingScheme);
            }

            var count = last - first + 1;
            var originalToken =
                identityPool.NamingScheme.Substring(first, count);
            if (identityPool.NamingSchemeType == ADIdentityNamingScheme.Numeric)
            {
                computerName = identityPool.NamingScheme.Replace(
                    originalToken,
                    index.ToString(CultureInfo.CurrentCulture).PadLeft(count, '0'));
            }
            else if (identityPool.NamingSchemeType == ADIdentityNamingScheme.Alphabetic)
            {
                if (index <= 0)
                {
                    return ReturnRecord.CreateRecord(AdIdentityStatus.ImproperNamingScheme);
                }

                // To avoid the 0 index, index is one value higher than what we want
                // Example: 0 = None, 1 = A, 26 = Z, 27 = BA
                // A correct version: 0 = A, 25 = Z, 26 = BA
                // So let's minus 1 from the index and then follow the same
                // approach as the one used for generating numeric indexes.
                var fixedIndex = index - 1;
                var computedIndexText = string.Empty;
                while (fixedIndex != 0)
                {
                    // mod by 26 to get the new alphabet index
                    var remainder = fixedIndex % 26;

                    // convert an integer to an uppercase equivalent char (in 'ASCII' arithmetic). Example: 0 = A
                    computedIndexText = ((char)('A' + remainder)).ToString() + computedIndexText;

                    // go to next digit
                    fixedIndex /= 26;
                }

                computerName = identityPool.NamingScheme.Replace(originalToken, computedIndexText.PadLeft(count, 'A'));
            }

            return ValidateGeneratedComputerName(computerName);
        }

        private static ReturnRecord ValidateGeneratedComputerName(string computerName)
        {
            if (IdentityPoolWrapper.ReservedKeywords.Any(
                          keyword => computerName.EndsWith(keyword, StringComparison.OrdinalIgnoreCase)))
            {
                return ReturnRecord.CreateRecord(AdIdentityStatus.NamingSchemeIllegalComputerName);
            }

            return computerName.Length <= 15 ?
                ReturnRecord.CreateRecord(AdIdentityStatus.Success) :
                ReturnRecord.CreateRecord(AdIdentityStatus.ComputerNameIsTooLong);
        }

        internal static string NonDomainQualifiedADAccountName(this string adAccountName)
        {
            if (string.IsNullOrEmpty(adAccountName))
            {
                return string.Empty;
            }

            var split = adAccountName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return split[split.Length - 1].TrimEnd('$');
        }
    }

    public class IdentityPoolWrapper : IdentityPool
    {
        private static readonly string[] ReservedKeywordsArray = { "-GATEWAY", "-GW", "-TAC" };

        public static ICollection<string> ReservedKeywords
        {
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<string>(ReservedKeywordsArray); }
        }
    }


    class PasswordGenerator
    {
        private const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string Numbers = "0123456789";
        private const string Symbols = ")!@#$%^&*(";
        private const string PasswordCharacters = Letters + Numbers + Symbols;
        private const int PasswordLength = 127;

        private const int PasswordLetterMinCount = 1;
        private const int PasswordNumberMinCount = 1;
        private const int PasswordSymbolMinCount = 1;

        private static PasswordGenerator instance = new PasswordGenerator();

        private class CryptoRNGWrapper :  IRandomNumberGenerator, IDisposable
        {
            private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();
            public void GetBytes(byte[] target)
            {
                rng.GetBytes(target);
            }

            public void Dispose()
            {
                rng.Dispose();
            }
        }

        public static PasswordGenerator Instance
        {
            get => instance;
            set => instance = value;
        }

        public IRandomNumberGenerator Random { get; set; }

        public PasswordGenerator()
        {
            this.Random = new CryptoRNGWrapper();
        }

        public SecureString GeneratePassword()
        {
            SecureString password = new SecureString();
            using (var secretBuffer = new SecretStringBuffer(PasswordLength))
            {
                var buffer = secretBuffer.GetBuffer();

                int bufferSize = 0;
                // get the required characters first
                for (var i = 0; i < PasswordLetterMinCount; ++i)
                {
                    buffer[bufferSize++] = Letters[GetRandomInRange(Letters.Length)];
                }

                for (var i = 0; i < PasswordNumberMinCount; ++i)
                {
                    buffer[bufferSize++] = Numbers[GetRandomInRange(Numbers.Length)];
                }

                for (var i = 0; i < PasswordSymbolMinCount; ++i)
                {
                    buffer[bufferSize++] = Symbols[GetRandomInRange(Symbols.Length)];
                }

                // get any of the possible characters
                while (bufferSize < PasswordLength)
                {
                    buffer[bufferSize++] = PasswordCharacters[GetRandomInRange(PasswordCharacters.Length)];
                }

                // shuffle the password
                SortedDictionary<int, char> shuffledPasswordBuffer = new SortedDictionary<int, char>();
                int currentCharIndex = 0;
                while (currentCharIndex < PasswordLength)
                {
                    // depends on the generated random number so it may take more than one iteration.
                    int random;
                    do
                    {
                        random = GetRandom2Byte();

                    } while (shuffledPasswordBuffer.ContainsKey(random));
                    
                    shuffledPasswordBuffer.Add(random, buffer[currentCharIndex]);

                    currentCharIndex++;
                }

                foreach (var keyValuePair in shuffledPasswordBuffer)
                {
                    password.AppendChar(keyValuePair.Value);
                }
            }

            return password;
        }

        private static int GetChuckPoint(int max, int randomMax)
        {
            return randomMax - (randomMax % max);
        }

        private int GetRandom2Byte()
        {
            var rnd = new byte[2];
            Random.GetBytes(rnd);
            // low bits first
            return (rnd[0] & 0xFF) + ((rnd[1] & 0xFF) << 8);
        }

        private int GetRandomInRange(int max)
        {
            var chuckPoint = GetChuckPoint(max, 65536);
            int random;
            do
            {
                random = GetRandom2Byte();
            } while (random >= chuckPoint);
            return random % max;
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ScopedObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.DataModel")]
    public class ScopedObject
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ObjectId { get; set; }

        [DataMember]
        public string ObjectName { get; set; }

        [DataMember]
        public ScopedObjectType ObjectType { get; set; }

        [DataMember]
        public Guid? ScopeId { get; set; }

        [DataMember]
        public string ScopeName { get; set; }
    }
}
