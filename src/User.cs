using System.ServiceModel.DomainServices.Server.ApplicationServices;

namespace RIA.Web
{
    /// <summary>
    /// Extend the generated UserBase to add a DisplayName property which returns the FriendlyName,
    /// or the Name when no FriendlyName is set.
    /// </summary>
    public class User : UserBase
    {
        public string FriendlyName { get; set; }

        public string DisplayName
        {
            get
            {
                // An empty FriendlyName counts as unset, the same as null, so the name is shown
                // instead.
                return string.IsNullOrEmpty(this.FriendlyName) ? base.Name : this.FriendlyName;
            }
        }
    }
}
