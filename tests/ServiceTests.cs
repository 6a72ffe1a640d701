using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using RIA.Web;
using RIA.Web.Resources;
using RIA.Web.Services;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void VacationBonusCountsFullYearsOfService()
    {
        var service = new NorthWindService();
        DateTime today = DateTime.Today;
        Assert.Equal(10, service.CalculateVacationBonus(today.AddYears(-4)));
        Assert.Equal(20, service.CalculateVacationBonus(today.AddYears(-5)));
        Assert.Equal(10, service.CalculateVacationBonus(today.AddYears(-5).AddDays(1)));
    }

    [Fact]
    public void SignInKeepsTheUserUntilLogout()
    {
        var service = new AuthenticationService();
        service.AddAccount("ann", "secret", new User());
        Assert.Null(service.Login("ann", "wrong", false, null));
        Assert.Equal("", service.GetUser().Name);

        service.Login("ann", "secret", false, null);
        Assert.Equal("ann", service.GetUser().DisplayName);
        service.UpdateUser(new User { Name = "ann", FriendlyName = "Ann" });
        Assert.Equal("Ann", service.GetUser().DisplayName);

        service.Logout();
        Assert.Equal("", service.GetUser().Name);
        Assert.Equal("Ann", service.Login("ann", "secret", false, null).DisplayName);
    }

    [Fact]
    public void RegistrationDataIsValidatedWithTheResourceMessages()
    {
        Assert.Empty(Errors(Valid()));
        var missing = Valid();
        missing.Question = null;
        Assert.Equal(string.Format(ValidationErrorResources.ValidationErrorRequiredField, RegistrationDataResources.SecurityQuestionLabel), Errors(missing).Single());
        var shortName = Valid();
        shortName.UserName = "abc";
        Assert.Equal(string.Format(ValidationErrorResources.ValidationErrorBadUserNameLength, RegistrationDataResources.UserNameLabel, 255, 4), Errors(shortName).Single());
        var spaced = Valid();
        spaced.UserName = "ann lee";
        Assert.Equal(string.Format(ValidationErrorResources.ValidationErrorInvalidUserName, RegistrationDataResources.UserNameLabel), Errors(spaced).Single());
        var badEmail = Valid();
        badEmail.Email = "ann@";
        Assert.Equal(string.Format(ValidationErrorResources.ValidationErrorInvalidEmail, RegistrationDataResources.EmailLabel), Errors(badEmail).Single());
    }

    private static RegistrationData Valid() => new RegistrationData { UserName = "ann_lee", Email = "ann@example.com", Question = "Pet?", Answer = "Rex" };

    private static IEnumerable<string> Errors(RegistrationData data)
    {
        var results = new List<ValidationResult>();
        Validator.TryValidateObject(data, new ValidationContext(data), results, true);
        return results.Select(r => r.ErrorMessage);
    }
}
