/*
 * Models a timed, weighted multiple-choice question and scores a list of them as a rounded
 * percentage. The long constructor packs its arguments into a DTO and passes it to the DTO
 * constructor, which reads only that DTO's fields and fills in defaults. Answering with text or an
 * index, or timing out, records whether the answer was correct and clears CanBeAnwsered. GetScore
 * later reads those results across the quiz.
 */
using Shared.DTOs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Certificates.Services;

namespace Certificates.Models
{
    public class MultipleChoiceQuestionApp
    {
        public int Id { get; }
        public string Question { get; }
        public string CorrectAnswser { get; }
        public ReadOnlyCollection<string> Options { get; }
        public bool HasBeenAwnseredCorrectly { get; set; }

        public int? FileId { get; }
        public int TimeInSeconds { get; set; } = 30;
        public int Weight { get; }
        public bool CanBeAnwsered { get; set; } = true;
        
        public MultipleChoiceQuestionApp(string question, string correctAnswser, string alternative1, string alternative2,
            string alternative3, string alternative4, int? timeInSeconds, int? weight, int? fileId) : 
            this(new MultipleChoiceQuestionDTO()
            {
                Question = question,
                CorrectAnswser = correctAnswser,
                Alternative1 = alternative1,
                Alternative2 = alternative2,
                Alternative3 = alternative3,
                Alternative4 = alternative4,
                TimeInSeconds = timeInSeconds,
                Weight = weight,
                FileId = fileId
            })
        {}
        
        public MultipleChoiceQuestionApp(MultipleChoiceQuestionDTO dto)
        {
            Id = dto.Id;
            Question = dto.Question;
            FileId = dto.FileId;
            // A missing time falls back to 30 seconds, the same as the property's own initial
            // value, and a missing weight counts as 1.
            TimeInSeconds = dto.TimeInSeconds ?? 30;
            Weight = dto.Weight ?? 1;
            CorrectAnswser = dto.CorrectAnswser;
            Options = new ReadOnlyCollection<string>(dto.Options);
        }
        
        public bool CheckAwnser(string description)
        {
            // The question is locked after any answer, right or wrong. The string comparison is
            // exact and case-sensitive.
            HasBeenAwnseredCorrectly = description == CorrectAnswser;
            CanBeAnwsered = false;
            return HasBeenAwnseredCorrectly;
        }
        public bool CheckAwnser(int index)
        {
            // The index must lie inside Options, or the indexer throws ArgumentOutOfRangeException
            // before any state changes.
            HasBeenAwnseredCorrectly = Options[index] == CorrectAnswser;
            CanBeAnwsered = false;
            return HasBeenAwnseredCorrectly;
        }
        /// <summary>
        /// A timeout locks the question and counts it as wrong, even if it was answered correctly
        /// before.
        /// </summary>
        public void OnTimeOut()
        {
            CanBeAnwsered = false;
            HasBeenAwnseredCorrectly = false;
        }

        public static int GetScore(List<MultipleChoiceQuestionApp> quiz)
        {
            double totalWeight = 0;
            double score = 0;
            foreach (var question in quiz)
            {
                var weight = question.Weight;
                totalWeight += weight;
                if (question.HasBeenAwnseredCorrectly)
                    score += weight;
            }
            // Weighted percentage: with weights 1, 2 and 1 where only the weight-2 question is
            // correct, 2 / 4 * 100 = 50. Math.Round rounds halves to even, so 62.5 becomes 62.
            return (int)Math.Round(score/ totalWeight *100, 0) ;
        }
    }
}
