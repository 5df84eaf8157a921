/*
 * One timed multiple-choice question for a course: question text, correct answer, four
 * alternatives, seconds allowed, weight, optional file, active flag and save time.
 */
using System;

namespace Shared
{
    public interface IMultipleChoiceQuestion
    {
        int Id { get; set; }
        int CourseId { get; set; }
        string Question { get; set; }
        string CorrectAnswser { get; set; }
        string Alternative1 { get; set; }
        string Alternative2 { get; set; }
        string Alternative3 { get; set; }
        string Alternative4 { get; set; }
        int TimeInSeconds { get; set; }
        int Weight { get; set; }
        int? FileId { get; set; }
        bool IsActive { get; set; }
        DateTime SavedAt { get; set; }
    }
}
