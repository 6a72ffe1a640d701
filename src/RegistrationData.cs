/*
 * Holds the values a user submits when registering, checked by data annotation attributes whose
 * error messages and display labels are looked up by resource name in ValidationErrorResources and
 * RegistrationDataResources. UserName and Email both carry Key, so together they form the entity
 * key, and Question and Answer are required alongside them.
 */
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace RIA.Web
{
    /// <summary>
    /// Registration input. UserName and Email carry the [Key] attribute
    /// and identify this entity.
    /// </summary>
    public sealed class RegistrationData
    {
        /// <summary>
        /// A user name must be 4 to 255 characters drawn only from letters, digits and underscore,
        /// so a name containing a space or hyphen fails the pattern; the pattern alone would accept
        /// an empty string, but Required rejects empty input.
        /// </summary>
        [Required(ErrorMessageResourceName = "ValidationErrorRequiredField", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [StringLength(255, MinimumLength = 4, ErrorMessageResourceName = "ValidationErrorBadUserNameLength", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [Key]
        [Display(Order = 0, Name = "UserNameLabel", ResourceType = typeof(Resources.RegistrationDataResources))]
        [RegularExpression("^[a-zA-Z0-9_]*$", ErrorMessageResourceName = "ValidationErrorInvalidUserName", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        public string UserName { get; set; }

        /// <summary>
        /// Optional: with no Required and MinimumLength 0, null or empty passes, and only more than
        /// 255 characters fails.
        /// </summary>
        [StringLength(255, MinimumLength = 0, ErrorMessageResourceName = "ValidationErrorBadFriendlyNameLength", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [Display(Order = 1, Name = "FriendlyNameLabel", Description = "FriendlyNameDescription", ResourceType = typeof(Resources.RegistrationDataResources))]
        public string FriendlyName { get; set; }

        /// <summary>
        /// The pattern needs word characters, hyphens or dots before the at sign, then either
        /// dotted domain labels or a bracketed run of three numeric groups, ending in 2 to 4
        /// letters or 1 to 3 digits with an optional closing bracket.
        /// </summary>
        [Required(ErrorMessageResourceName = "ValidationErrorRequiredField", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [RegularExpression(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$", ErrorMessageResourceName = "ValidationErrorInvalidEmail", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [Display(Order = 2, Name = "EmailLabel", ResourceType = typeof(Resources.RegistrationDataResources))]
        [Key]
        public string Email { get; set; }

        /// <summary>
        /// Display orders 5 and 6 leave a gap after 2 but still place the security fields after the
        /// email.
        /// </summary>
        [Required(ErrorMessageResourceName = "ValidationErrorRequiredField", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [Display(Order = 5, Name = "SecurityQuestionLabel", ResourceType = typeof(Resources.RegistrationDataResources))]
        public string Question { get; set; }

        [Required(ErrorMessageResourceName = "ValidationErrorRequiredField", ErrorMessageResourceType = typeof(RIA.Web.Resources.ValidationErrorResources))]
        [Display(Order = 6, Name = "SecurityAnswerLabel", ResourceType = typeof(Resources.RegistrationDataResources))]
        public string Answer { get; set; }
    }
}
