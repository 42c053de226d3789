namespace wifiProtSL
{
    /// <summary>
    /// User event names, as passed to Utils.logUserEvent and on to the service's LogUserEventMethod.
    /// </summary>
    public static class UserLogEvent
    {
        public const string ApplicationStart = "applicationStart";
        public const string ApplicationInitialize = "applicationInitialize";
        public const string Client2ServiceConnectError = "client2ServiceConnectError";
        public const string UserAction = "userAction";
    }
}
