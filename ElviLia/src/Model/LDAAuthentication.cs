/*
 * Model element for an Authentication node that keeps the user name and password as plain
 * attribute strings through GetAttribute and SetAttribute. The one-argument constructor names the
 * element Authentication, while the other passes the given name to the base constructor.
 */
namespace ElviLia.Model
{
    public class LDAAuthentication : LDAElement
    {
        public const string AuthenticationElementName = "Authentication";

        public const string UserNameAttributeName = "UserName";

        public const string PasswordAttributeName = "Password";

        public LDAAuthentication(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
            ElementName = AuthenticationElementName;
        }

        public LDAAuthentication(LDAElement parentLdaElement, string name)
            : base(parentLdaElement, name)
        {
        }

        public string UserName
        {
            get { return GetAttribute(UserNameAttributeName); }
            set { SetAttribute(UserNameAttributeName, value); }
        }

        public string Password
        {
            get { return GetAttribute(PasswordAttributeName); }
            set { SetAttribute(PasswordAttributeName, value); }
        }
    }
}
