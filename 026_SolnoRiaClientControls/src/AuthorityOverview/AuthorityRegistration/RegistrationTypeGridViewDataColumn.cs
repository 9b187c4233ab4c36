/*
 * Grid column for registration types whose filter list shows localized names in place of enum
 * values, by returning its own function from the FilteringDisplayFunc override.
 */
using SolnoRia.ClientFramework;
using System;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using Telerik.Windows.Controls;

namespace SolnoRia.ClientControls.AuthorityOverview.AuthorityRegistration
{
  public class RegistrationTypeGridViewDataColumn : GridViewDataColumn
  {
    private Func<object, object> _FilteringDisplayFunc;

    public RegistrationTypeGridViewDataColumn()
    {
      _FilteringDisplayFunc = GetDistinctValueDisplayObject;
    }

    private object GetDistinctValueDisplayObject(object args)
    {
      // Each distinct value must be an AuthorityRegistrationType; any value other than the two
      // checked below, such as PreRegistrationViaAuthorityBadge, gets the badge text.
      var value = (AuthorityRegistrationType)args;

      if (value == AuthorityRegistrationType.VoteDuplication)
      {
        return LocalTextHelper.GetLocText("VoteDuplication");
      }

      if (value == AuthorityRegistrationType.PreRegistration)
      {
        return LocalTextHelper.GetLocText("PreRegistration");
      }

      return LocalTextHelper.GetLocText("PreRegistrationWithBadge");
    }

    protected override Func<object, object> FilteringDisplayFunc
    {
      get
      {
        return _FilteringDisplayFunc;
      }
    }
  }
}
