namespace Microsoft.WinControls.AppFace.Environment
{
    /// <summary>
    /// Who is logged in to the back office: the tenant and the branch.
    /// </summary>
    public class LoginData
    {
        public long TenantId { get; set; }
        public long BranchId { get; set; }
    }

    /// <summary>
    /// The host's login state, set by the host after its login (empty until then).
    /// </summary>
    public static class AppCache
    {
        private static LoginData s_loginData = new LoginData();

        public static LoginData LoginData
        {
            get { return s_loginData; }
            set { s_loginData = value ?? new LoginData(); }
        }
    }
}
