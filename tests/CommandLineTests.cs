/*
 * Checks the argument reader against the host's real flags: names match regardless of case, absent
 * flags return the given default, and enum values are parsed only when enumerated.
 */
using System;
using System.Linq;
using Xunit;

// CommandLine reads the process's own arguments and offers no other source, so these read the test host's:
// "--port N --endpoint 127.0.0.1:0N --role client --parentprocessid P --telemetryoptedin false".
public class CommandLineTests : GameTest
{
    private enum Role { Host, Client }

    [Fact]
    public void CommandLine()
    {
        Assert.True(GalviDex.CommandLine.HasArg("--ROLE"));
        Assert.False(GalviDex.CommandLine.HasArg("--cheats"));
        Assert.Equal("client", GalviDex.CommandLine.GetArg("--Role"));
        Assert.Equal("none", GalviDex.CommandLine.GetArg("--cheats", "none"));
        // A value like "false" is not matched as a flag name, so the default comes back.
        Assert.Equal("none", GalviDex.CommandLine.GetArg("false", "none"));
        var port = GalviDex.CommandLine.GetArgInt("--port");
        // Parsing "0N" drops the leading zero, so the endpoint's port equals --port.
        Assert.Equal(port, int.Parse(GalviDex.CommandLine.GetArg("--endpoint").Split(':')[1]));
        Assert.Equal(7, GalviDex.CommandLine.GetArgInt("--role", 7));
        Assert.Equal(new[] { "client" }, GalviDex.CommandLine.GetAllArgs("--role"));
        Assert.Equal(Role.Client, Assert.Single(GalviDex.CommandLine.GetAllEnumArgs<Role>("--role")));
    }

    [Fact]
    public void AValueThatIsNoEnumNameOrATypeThatIsNoEnumThrowsWhenRead()
    {
        // Neither call throws yet; errors surface only on enumeration.
        var values = GalviDex.CommandLine.GetAllEnumArgs<Role>("--endpoint");
        var notEnum = GalviDex.CommandLine.GetAllEnumArgs<int>("--port");

        // Assert.Throws checks the exact type, so this must be plain Exception.
        Assert.Throws<Exception>(() => values.ToList());
        Assert.Throws<ArgumentException>(() => notEnum.ToList());
    }
}
