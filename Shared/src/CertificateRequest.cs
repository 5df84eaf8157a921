/*
 * Carries one certificate request: the course, role and user it concerns, the person's names and
 * birth date, the theory and CPR scores with the pass time, and the payment id with its password.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shared
{
    public class CertificateRequest
    {
        public int Id { get; set; }
        public int CourseID { get; set; }
        public int RoleID { get; set; }
        public int UserID { get; set; }
        public string FirstName { get; set; } = string.Empty;
        public string MiddleName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public DateTime BirthDate { get; set; }
        public int TheoryScore { get; set; }
        public int CprScore { get; set; }
        public DateTime PassedOn { get; set; }
        public int PaymentId { get; set; }
        public string PaymentPassword { get; set; } = string.Empty;
    }

}
