/*
 * An access token key together with the time it was issued.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shared.Payment.Vipps
{
    public class Token
    {
        public DateTime IssuedAt { get; set; }
        public string Key { get; set; }
    }
}
