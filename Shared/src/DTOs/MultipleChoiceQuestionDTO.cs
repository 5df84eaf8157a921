/*
 * One multiple-choice question with its answer, four alternatives and an Options list, plus
 * optional time limit, weight and file id.
 */
using System.Collections.Generic;

namespace Shared.DTOs
{
    public class MultipleChoiceQuestionDTO
    {
        public int Id { get; set; }
        public List<string> Options { get; set; }
        public string Question { get; set; }
        public string CorrectAnswser { get; set; }
        public string Alternative1 { get; set; }
        public string Alternative2 { get; set; }
        public string Alternative3 { get; set; }
        public string Alternative4 { get; set; }
        /// <summary>
        /// These three are nullable and stay null when not given.
        /// </summary>
        public int? TimeInSeconds { get; set; }        
        public int? Weight { get; set; }
        public int? FileId { get; set; }
    }
}
