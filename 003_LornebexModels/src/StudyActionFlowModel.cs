using System;

namespace Lornebex.Models
{
    /// <summary>
    /// Describes one action in a study flow: name, profile, availability, optional sign state,
    /// description and sign data id.
    /// </summary>
    public class StudyActionFlowModel
    {
        public string Name { get; set; }

        public Guid? ProfileUid { get; set; }

        public bool IsAvailable { get; set; }

        public SignStatus? State { get; set; }

        public string Description { get; set; }

        public Guid? SignDataUid { get; set; }
    }
}
