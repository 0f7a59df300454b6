/*
 * Runs eight base-class plausibility rules in a fixed order and merges their errors into one
 * result, exported through MEF as a check strategy.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Lanrovel.Safety.Strategies;

namespace Lanrovel.Safety.SM301.PlausibilityCheckV14
{
    [Export(typeof(IPlausibilityCheckStrategy))]
    public class PlausibilityCheckerV14 : PlausibilityCheckerBase
    {
        public override string Name => "SM301 V1.40";

        protected override Model.OperationResult<Model.PlausibilityErrorCollection> DoCheck()
        {
            var errors = new List<Model.PlausibilityError>();
            
            // Errors are appended in rule order, so rule 1 findings come first.
            errors.AddRange(CheckRule1());
            errors.AddRange(CheckRule2(8));
            errors.AddRange(CheckRule3());
            errors.AddRange(CheckRule4(false));
            errors.AddRange(CheckRule5());
            errors.AddRange(CheckRule6());
            errors.AddRange(CheckRule7());
            errors.AddRange(CheckRule8());

            // Success is true only when no rule reported an error; the collection is returned
            // either way.
            return new Model.OperationResult<Model.PlausibilityErrorCollection>(errors.Count == 0, new Model.PlausibilityErrorCollection(errors));
        }
    }
}
