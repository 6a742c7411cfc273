/*
 * Tests the console program from the outside by running its entry point on scripted input lines
 * and checking the printed text. Run swaps in a reader and writer for the console and the
 * invariant culture, then restores all three even when an assertion fails. The tests use Count to
 * check how often a prompt or marker appears.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace miniProjectPractice.Tests
{
    public class ProgramTests
    {
        // Runs the program's own Main on the given lines and returns what it printed; fails if
        // Main has not ended within ten seconds.
        private static string Run(params string[] lines)
        {
            TextReader originalIn = Console.In;
            TextWriter originalOut = Console.Out;
            // Saved so tests that run afterwards see the real console and culture again.
            CultureInfo originalCulture = CultureInfo.CurrentCulture;
            StringWriter output = new StringWriter();
            try
            {
                // The trailing newline completes the last scripted line, so it reads like a typed
                // line.
                Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
                Console.SetOut(output);
                // The invariant culture keeps "15.5" parsing and averages printing with a dot,
                // whatever the machine's culture is.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                // Main runs on a pool thread so a program still waiting for input fails the
                // timeout instead of hanging the test run.
                Task main = Task.Run(() => Assembly.Load("miniProjectPractice").EntryPoint.Invoke(null, new object[] { new string[0] }));
                Assert.True(main.Wait(TimeSpan.FromSeconds(10)), "Main did not end");
            }
            finally
            {
                Console.SetIn(originalIn);
                Console.SetOut(originalOut);
                CultureInfo.CurrentCulture = originalCulture;
            }
            return output.ToString();
        }

        private static int Count(string text, string part)
        {
            // Splitting on the part yields one more piece than there are matches; "aXbX" on "X"
            // gives three pieces, so two.
            return text.Split(part).Length - 1;
        }

        [Fact]
        public void PrintsTheGradesAndTheirAverage()
        {
            string output = Run("3", "18", "15.5", "20", "E");

            Assert.Contains("Your grades in the subjects are: 18, 15.5, 20", output);
            // 18 + 15.5 + 20 = 53.5, and 53.5 / 3 prints as 17.833334.
            Assert.Contains("Average: 17.833334", output);
            Assert.Contains("------------------------------ Exit ------------------------------", output);
        }

        [Fact]
        public void AnyOtherLineRestartsAndLowerCaseEExits()
        {
            string output = Run("1", "10", "again", "2", "12", "13", "e");

            Assert.Equal(1, Count(output, "---------------------------- Restart ----------------------------"));
            Assert.Contains("Average: 10", output);
            Assert.Contains("Your grades in the subjects are: 12, 13", output);
            Assert.Contains("Average: 12.5", output);
            Assert.Contains("------------------------------ Exit ------------------------------", output);

            // Input that ends right after the restart prompt ends the program.
            output = Run("1", "10");
            Assert.Equal(0, Count(output, "DorErr"));
        }

        [Fact]
        public void RefusesBadLessonCountsAndGrades()
        {
            string output = Run("abc", "0", "-1", "2", "x", "-1", "21", "0", "20", "E");

            // "abc", "0" and "-1" are refused before "2" is taken as the lesson count.
            Assert.Equal(3, Count(output, "DorErr : Invalid input! Please enter a valid number of lessons: "));
            // "x", "-1" and "21" are refused, then "0" is accepted as the lower bound.
            Assert.Equal(3, Count(output, "DorErr : Invalid input! Please enter a valid grade (0-20) for Lesson 1: "));
            Assert.Equal(0, Count(output, "for Lesson 2: "));
            Assert.Contains("Your grades in the subjects are: 0, 20", output);
            Assert.Contains("Average: 10", output);

            // Input that ends while a grade is asked for ends the program.
            output = Run("2", "15");
            Assert.Equal(0, Count(output, "DorErr"));
        }
    }
}
