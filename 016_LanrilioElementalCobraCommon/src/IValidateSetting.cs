/*
 * Declares a setting that can check itself and return a validation result.
 */
namespace Lanrilio.Elemental.Cobra.Common {
    public interface IValidateSetting {        
        ValidationResult ValidateSetting();
    }
}
