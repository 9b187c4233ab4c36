/*
 * Holds who hands authority to whom and an optional start and end time. Each delegate keeps only a
 * name and first name copied from a User.
 */
using SolnoRia.ClientFramework.Service;
using System;

namespace SolnoRia.ClientFramework.Model.PrintEntire
{
    using SolnoRia.ClientFramework.Service;
  public class AuthorityModel
  {
    public DelegateModel UserFrom { get; set; }
    public DelegateModel UserTo { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
  }

  public class DelegateModel
  {
    public string Name { get; set; }

    public string FirstName { get; set; }

    /// <summary>
    /// A null user leaves both names null rather than throwing.
    /// </summary>
    public DelegateModel(User user)
    {
      if (user != null)
      {
        Name = user.Name;
        FirstName = user.FirstName;
      }
    }
  }
}
