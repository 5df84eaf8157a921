/*
 * Defines a fixed catalog of qualifications, each an id, a display name and a section: eight adult
 * scenario steps, eight child steps, and two standalone entries for hands-on CPR and finished
 * e-learning. The static constructor joins them into AllQualifications, which GetQualificationById
 * searches. Populated instances can only be made inside the class, because the constructor that
 * sets the get-only properties is private.
 */
using System.Collections.Generic;
using System.Linq;

namespace Shared
{
    public class MibenoQualification
    {
        public static readonly List<MibenoQualification> QualificationsAdult = new List<MibenoQualification>
        {
            new MibenoQualification("Adult_scenarioSceneSafety", "Scene Safety", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioCheckresponsiveness", "Check responsiveness", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioCallForHelp", "Call for help", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioRecognizeCardiacArrests", "Recognize CA", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioCPR", "CPR", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioAED", "AED", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioRestartCPR", "Restart CPR", QualificationSection.Adult),
            new MibenoQualification("Adult_scenarioHandOverToEMS", "Hand over to EMS", QualificationSection.Adult)

        };

        public static readonly List<MibenoQualification> QualificationsChild = new List<MibenoQualification>
        {
             new MibenoQualification("Child_scenarioSceneSafety", "Scene Safety", QualificationSection.Child),
             new MibenoQualification("Child_scenarioRemoveFBAO", "Remove FBAO", QualificationSection.Child),
             new MibenoQualification("Child_scenarioCallForHelp", "Call for help", QualificationSection.Child),
             new MibenoQualification("Child_scenarioRecognizeCardiacArrests", "Recognize CA", QualificationSection.Child),
             new MibenoQualification("Child_scenarioCPR_CheckMouth", "CPR (check mouth)", QualificationSection.Child),
             new MibenoQualification("Child_scenarioAED", "AED", QualificationSection.Child),
             new MibenoQualification("Child_scenarioRestartCPR", "Restart CPR", QualificationSection.Child),
             new MibenoQualification("Child_scenarioHandOverToEMS", "Hand over to EMS", QualificationSection.Child)
        };

        public static readonly MibenoQualification HandsOnQualification = new MibenoQualification("CprCertified", "Hands on CPR", QualificationSection.Other);
        public static readonly MibenoQualification ELearning = new MibenoQualification("eLearningFinished", "Completed E-Learning", QualificationSection.Other);

        public static readonly List<MibenoQualification> AllQualifications;

        /// <summary>
        /// Static field initializers run in text order before this body, so both lists and the two
        /// single entries already exist here; the result has 18 entries, ordered adult, child,
        /// hands-on, e-learning.
        /// </summary>
        static MibenoQualification()
        {
            // Concat followed by ToList builds a new list, so adding the two extra entries leaves
            // QualificationsAdult untouched.
            AllQualifications = QualificationsAdult.Concat(QualificationsChild).ToList();
            AllQualifications.Add(HandsOnQualification);
            AllQualifications.Add(ELearning);
        }

        /// <summary>
        /// Leaves Id and Name null and Section at its default enum value.
        /// </summary>
        public MibenoQualification()
        {
        }

        private MibenoQualification(string id, string name, QualificationSection section)
        {
            Id = id;
            Name = name;
            Section = section;
        }

        public string Id { get; }
        public string Name { get; }
        public QualificationSection Section { get; }
        /// <summary>
        /// Adult and Child scenario steps start as PassingSoFar, while the two Other entries start
        /// as FailingSoFar.
        /// </summary>
        public QualificationStatus DefaultStatus
        {
            get
            {
                if (Section == QualificationSection.Other)
                {
                    return QualificationStatus.FailingSoFar;
                }
                return QualificationStatus.PassingSoFar;
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive id that returns null when nothing matches;
        /// "adult_scenarioCPR" differs in case and finds nothing.
        /// </summary>
        public static MibenoQualification GetQualificationById(string id)
        {
            return AllQualifications.FirstOrDefault(q => q.Id == id);
        }

    }
}
