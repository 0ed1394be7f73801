/*
 * Lists the A, AAAA and CNAME DNS record types, plus Undefined at Int32.MaxValue.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public enum DnsRecordType
    {
        A = 0,
        AAAA = 1,
        CNAME = 2,
        Undefined = Int32.MaxValue
    }
}
