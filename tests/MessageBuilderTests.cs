/*
 * Checks the pipe-joined line that BuildMessage gives: title, message, lower-cased priority, TTL,
 * and the flag as true or false, ending in a newline. An unknown priority gives an empty string.
 */
using Xunit;
using Zenvatix.SimplSharp.NoticeTileMessageBuilder;

public class MessageBuilderTests
{
    [Fact]
    public void BuildsPipedMessageAndRejectsUnknownPriority()
    {
        var builder = new MessageBuilder();

        Assert.Equal("Fire drill|Leave now|high|300|true\n", builder.BuildMessage("Fire drill", "Leave now", "HIGH", 300, 1).ToString());
        Assert.Equal("Fire drill|Leave now|high|300|false\n", builder.BuildMessage("Fire drill", "Leave now", "HIGH", 300, 0).ToString());
        Assert.Equal("", builder.BuildMessage("Fire drill", "Leave now", "urgent", 300, 1).ToString());
    }
}
