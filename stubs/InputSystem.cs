// Stand-in for Unity's Input System (UnityEngine.InputSystem): an action that also plays its device.
namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        // What the device reports, set by the host.
        public object value;

        bool enabled;

        public void Enable()
        {
            enabled = true;
        }

        // An action that is not enabled reads default.
        public T ReadValue<T>() where T : struct
        {
            return enabled && value is T read ? read : default;
        }
    }
}
