/*
 * A certificate tied to a course and a payment, with a hash that starts null and a creation and
 * expiry time.
 */
using System;

namespace Shared
{
    public class ValidCertificate
    {
        public int Id { get; set; }
        public int CourseId { get; set; }
        public int PaymentId { get; set; }
        public byte[] Hash { get; set; } = null;
        public DateTime Created { get; set; }
        public DateTime ValidUntil { get; set; }
    }
}
