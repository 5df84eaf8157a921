using Certificates.ViewComponents;

namespace Certificates.Pages.Quiz.Questions
{
    /// <summary>
    /// The answer picked on the question page and the radio button that shows it.
    /// </summary>
    public class AnswerParameter
    {
        public RadioButton Frame { get; set; }
        public string Answer { get; set; }
    }
}
