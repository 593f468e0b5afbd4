namespace VelsaTix.Helpers
{
    // Registers the device for push notifications (platform implementation via DependencyService).
    public interface IRegisterNotifications
    {
        /// <summary>
        /// The Android implementation registers through an assembly-level Dependency attribute.
        /// </summary>
        void RegisterDevice();
    }
}
