using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.Partial_extensions
{
    /// <summary>
    /// The delegate a meeting user's vote is handed over to by an authority: the authority's id and the delegate's names.
    /// </summary>
    public class AuthorityDelegate
    {
        public AuthorityDelegate(string id, User delegateUser)
        {
            Id = id;
            Name = delegateUser.Name;
            FirstName = delegateUser.FirstName;
        }

        public string Id { get; }

        public string Name { get; }

        public string FirstName { get; }
    }
}
