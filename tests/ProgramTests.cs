/*
 * Runs a console program end to end: each test swaps stdin and stdout for in-memory text, invokes
 * the entry point of the assembly named Program through reflection, and checks the captured output
 * for scripted inputs.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    static string Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        // Passing null as the argument array works only for an entry point that takes no
        // parameters.
        Assembly.Load("Program").EntryPoint.Invoke(null, null);
        return output.ToString();
    }

    [Fact]
    public void ComputesEachStepAndTheWholeResult()
    {
        Assert.Contains("Sonuç: 1\n", Run("0\nh\n\n"));
        string output = Run("22\nh\n\n");
        Assert.Contains("21! = 51090942171709440000", output);
        Assert.Contains("22! = 1.1240 x10^21", output);
        Assert.Contains("] 100", output);
        Assert.Contains("Sonuç: 1124000727777607680000\n", output);
    }

    [Fact]
    public void WrongInputAsksAgain()
    {
        string output = Run("abc\n\n-5\n\n\n\n3\nh\n\n");
        // Splitting on the message yields one more piece than it has occurrences; here abc, -5 and
        // the empty line each cause one.
        Assert.Equal(3, output.Split("Hatalı giriş! Tekrar dene (Enter)").Length - 1);
        Assert.Contains("Sonuç: 6\n", output);
    }

    [Fact]
    public void SavesOnlyWhenAskedTo()
    {
        // A fresh temporary directory keeps result files from earlier runs out of the existence
        // check.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Assert.Contains("Sonuç kaydedilmedi.", Run("4\nh\n\n"));
        Assert.False(File.Exists("4_faktoriyel_sonucu.txt"));
        Assert.Contains("'5_faktoriyel_sonucu.txt' dosyasına kaydedildi.", Run("5\nE\n\n"));
        Assert.Equal("120", File.ReadAllText("5_faktoriyel_sonucu.txt"));
    }

    [Fact]
    public void StartsOverOnYAndEndsOnEnter()
    {
        string output = Run("1\nh\nY\n2\nh\n\n");
        Assert.Contains("1! başarıyla hesaplandı!", output);
        Assert.Contains("2! başarıyla hesaplandı!", output);
    }
}
