using Cyriren.Security;
using Cyriren.Security.Models;
using Cyriren.Services;
using Xunit;

namespace Cyriren.Tests;

public class SecurityTests
{
    class Office(Security.Models.SecurityContext context) : ClientSecurityService
    {
        protected override Task<Security.Models.SecurityContext> OpenContext() => Task.FromResult(context);
    }

    static Task<ISecurityContext> Open(string login, params Security.Models.Action[] actions)
    {
        var domain = new SecurityDomain("office");
        domain.Actions.AddRange(actions.Length > 0 ? actions :
        [
            new("docs.read") { Category = "docs" },
            new("docs.edit") { Category = "docs" },
            new("news", AccessRights.Granted),
        ]);
        domain.Roles.Add(new Role("editor").GrantAction("docs").DenyActionIfTrue<string>("docs.edit", x => x == "locked"));
        domain.Users.Add(new User("ann").SetRoles("editor"));
        domain.Users.Add(new User("root").SetRoles("admin"));
        return ((ISecurityService)new Office(new() { Domain = domain, OwnerUserLogin = login })).OpenContext();
    }

    [Fact]
    public void ASecurityUserHasTheRolesAndActionsItWasGiven()
    {
        IUser user = new SecurityUser("ann", "Анна", o => o.AddRole("editor").GrantAction("docs.read").DenyActionIfTrue("docs.edit", x => x is "locked"));
        IUser barred = new SecurityUser("bob", "Боб", o => o.DenyStartApplication().GrantAllActions());

        Assert.True(user.IsInRole("Editor"));
        Assert.False(user.IsInRole("admin"));
        Assert.True(user.IsActionGranted(SystemSecurityActions.StartApplication));
        Assert.True(user.IsActionGranted("docs.read"));
        Assert.False(user.IsActionGranted("docs.edit", "locked"));
        Assert.True(user.IsActionGranted("docs.edit", "draft"));
        Assert.False(user.IsActionGranted("docs.delete"));
        Assert.False(barred.IsActionGranted(SystemSecurityActions.StartApplication));
        Assert.True(barred.IsActionGranted("docs.delete"));
    }

    [Fact]
    public async Task ADomainContextAnswersForItsOwner()
    {
        var context = await Open("ann");

        Assert.Equal("ann", context.Owner.Login);
        Assert.True(context.IsUserInRole("Editor"));
        Assert.False(context.IsUserInRole("admin"));
        Assert.True(context.IsActionGranted("docs.read"));
        Assert.True(context.Owner.IsInRole("editor"));
        Assert.True(context.Owner.IsActionGranted("docs.read"));
    }

    [Theory]
    [InlineData("ann", "docs.edit", "locked", false)]
    [InlineData("ann", "docs.edit", "draft", true)]
    [InlineData("ann", "StartApplication", null, true)]
    [InlineData("ann", "reports", null, false)]
    [InlineData("root", "reports", null, true)]
    [InlineData("stranger", "StartApplication", null, false)]
    [InlineData("stranger", "news", null, true)]
    public async Task ADenyWinsThenAGrantThenTheAdminRoleThenTheDefault(string login, string action, string? subject, bool granted)
    {
        var context = await Open(login);

        Assert.Equal(granted, context.IsActionGranted(action, subject));
    }

    [Theory]
    [InlineData("a", null, "A", null)]
    [InlineData("docs", null, "x", "docs")]
    [InlineData("x", "Docs", "docs", null)]
    [InlineData("startapplication", null, "y", null)]
    public async Task ActionAndCategoryNamesMustBeUnique(string name1, string? category1, string name2, string? category2)
    {
        await Assert.ThrowsAsync<ArgumentException>(() => Open("ann", new(name1) { Category = category1 }, new(name2) { Category = category2 }));
    }
}
