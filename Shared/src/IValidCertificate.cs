/*
 * Certificate record tying a user to a course, with creation time, expiry and hash bytes.
 */
using System;

namespace Shared
{
    public interface IValidCertificate
    {
        int CourseID { get; set; }
        DateTime Created { get; set; }
        byte[] Hash { get; set; }
        int Id { get; set; }
        int UserID { get; set; }  
        DateTime ValidUntil { get; set; }   
    }
}
