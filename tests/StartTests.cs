/*
 * Starts the built game as its own process under mono, feeds its standard input and reads
 * everything it prints. It checks the welcome, the opening short range scan showing 5000 power,
 * the quit dialogue and an exit code of 0.
 */
using System.Diagnostics;
using SpaceTrick;
using Xunit;

namespace SpaceTrick.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheProgramStartsScansAndQuits()
        {
            var start = new ProcessStartInfo("mono", "\"" + typeof(Galaxy).Assembly.Location + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (var game = Process.Start(start))
            {
                // quit and y end the game, and the trailing x answers the final press-any-key
                // prompt; closing the input then marks its end.
                game.StandardInput.Write("quit\ny\nx");
                game.StandardInput.Close();
                // All output is read before WaitForExit so the child can't block on a full output
                // pipe.
                var output = game.StandardOutput.ReadToEnd();
                game.WaitForExit();

                Assert.Contains("Welcome to", output);
                Assert.Contains("Short Range Scan", output);
                Assert.Contains("Power: 5000", output);
                Assert.Contains("Command: Do you really want to quit? OK, then.  Bye!", output);
                // The prompt is the last thing printed, with no newline after it.
                Assert.EndsWith("Press any key to exit ...", output);
                Assert.Equal(0, game.ExitCode);
            }
        }
    }
}
