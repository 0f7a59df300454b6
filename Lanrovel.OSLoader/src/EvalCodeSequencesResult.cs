namespace Lanrovel.OSLoader
{
    using System.Collections.Generic;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Firmware;

    /// <summary>
    /// What a code sequence gave: whether the channel was reached, whether every check passed, the
    /// read and write results and which description tag each read item stands for.
    /// </summary>
    public class EvalCodeSequencesResult
    {
        public bool Connected { get; set; }

        public bool MasterResult { get; set; }

        public ReadOnlyCollection<IResult<IItemDefinition, object>> ReadResults { get; set; }

        public ReadOnlyCollection<IResult<IItemDefinition, bool>> WriteResults { get; set; }

        public Dictionary<IItemDefinition, CodeDescriptionTag> ItemCodeDescriptionManagement { get; set; }
    }
}
