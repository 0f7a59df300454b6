using Lanrovel.Engineering;
using Lanrovel.Model.Motor;

namespace Lanrovel.Services.Motor
{
    /// <summary>
    /// The motor catalogue: the index of the motor descriptions of the installed motor packages
    /// and of the user's motors, and the descriptions themselves.
    /// </summary>
    [Service]
    public interface IMotorDescriptionManager
    {
        IMotorDescriptionIndex MotorDescriptionIndex { get; }

        IMotorDescriptionIndex UserMotorDescriptionIndex { get; }

        void LoadDescriptionIndex();

        void LoadUserDescriptionIndex();

        IMotorDescription GetMotorDescription(IMotorDescriptionIndexEntry motorDescriptionIndexEntry);

        void SetMotorIndexExtension(IMotorIndexExtension extension);
    }
}
