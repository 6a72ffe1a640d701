/*
 * Checks three things: the vacation bonus around the five-year mark, the sign-in cycle of
 * AuthenticationService, and the registration messages formatted from the resource strings. Each
 * validation case starts from registration data that passes and breaks exactly one rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using RIA.Web;
using static RIA.Web.Resources.RegistrationDataResources;
using static RIA.Web.Resources.ValidationErrorResources;
using RIA.Web.Services;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void VacationBonusCountsFullYearsOfService()
    {
        var service = new NorthWindService();
        DateTime today = DateTime.Today;
        // The bonus is expected to step from 10 to 20 days on the fifth anniversary of the hire
        // date. Four years gives 10, exactly five gives 20, and one day short of five still gives
        // 10.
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
        // A failed login leaves no one signed in, so GetUser gives a user with an empty name.
        Assert.Equal("", service.GetUser().Name);

        service.Login("ann", "secret", false, null);
        Assert.Equal("ann", service.GetUser().DisplayName);
        // Accepted because its Name matches the signed-in account, even though it is a different
        // User object.
        service.UpdateUser(new User { Name = "ann", FriendlyName = "Ann" });
        Assert.Equal("Ann", service.GetUser().DisplayName);

        service.Logout();
        Assert.Equal("", service.GetUser().Name);
    }

    [Fact]
    public void RegistrationDataIsValidatedWithTheResourceMessages()
    {
        Assert.Null(Error(data => { }));
        Assert.Equal(string.Format(ValidationErrorRequiredField, SecurityQuestionLabel), Error(data => data.Question = null));
        // The name abc has three characters, below the minimum of 4 in the message's bounds of 255
        // and 4.
        Assert.Equal(string.Format(ValidationErrorBadUserNameLength, UserNameLabel, 255, 4), Error(data => data.UserName = "abc"));
        Assert.Equal(string.Format(ValidationErrorInvalidUserName, UserNameLabel), Error(data => data.UserName = "ann lee"));
        Assert.Equal(string.Format(ValidationErrorInvalidEmail, EmailLabel), Error(data => data.Email = "ann@"));
    }

    private static string Error(Action<RegistrationData> change)
    {
        var data = new RegistrationData { UserName = "ann_lee", Email = "ann@example.com", Question = "Pet?", Answer = "Rex" };
        change(data);
        var results = new List<ValidationResult>();
        Validator.TryValidateObject(data, new ValidationContext(data), results, true);
        // SingleOrDefault throws when there are two or more results, so each case must break
        // exactly one rule; a valid object gives null.
        return results.SingleOrDefault()?.ErrorMessage;
    }
}
