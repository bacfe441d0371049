/*
 * Computes the factorial of a user-entered non-negative integer with BigInteger, redrawing the
 * running product and a progress bar in place after each multiplication. Main validates input and
 * jumps back to the Restart label on bad input or when the user asks. The full result is printed
 * at the end and can be saved to a text file named after n.
 */
using System;
using System.IO;
using System.Numerics;

class Program
{
    static void Main()
    {
    Restart:
        Console.Clear();
        Console.WriteLine("Faktöriyel Hesaplayıcı (Sınırsız!)\n");
        Console.Write("Hesaplamak istediğiniz sayı: ");
        string input = Console.ReadLine();

        // Non-numeric or negative input returns to the prompt, while 0 skips the loop and yields
        // 1.
        if (!BigInteger.TryParse(input, out BigInteger n) || n < 0)
        {
            Console.WriteLine("Hatalı giriş! Tekrar dene (Enter)");
            Console.ReadLine();
            goto Restart;
        }

        BigInteger result = 1;

        BigInteger i = 1;

        const int barY = 4;
        const int numY = 2;

        while (i <= n)
        {
            result *= i;

            // Fixed rows let each step overwrite the previous one, and padding to the window width
            // erases leftover characters.
            Console.SetCursorPosition(0, numY);

            string numStr = ShortenBigInteger(result);

            Console.WriteLine($"{i}! = {numStr}".PadRight(Console.WindowWidth));

            Console.SetCursorPosition(0, barY);
            ProgressBar(n, i);

            i++;
        }

        Console.SetCursorPosition(0, barY + 2);

        Console.WriteLine($"\n{n}! başarıyla hesaplandı!");
        Console.WriteLine($"Sonuç: {result}\n");

        Console.Write("Sonucu bir dosyaya kaydetmek ister misin? (E/H): ");
        string answer = Console.ReadLine().Trim().ToLower();

        if (answer == "e")
        {
            string fileName = $"{n}_faktoriyel_sonucu.txt";
            File.WriteAllText(fileName, result.ToString());
            Console.WriteLine($"Sonuç '{fileName}' dosyasına kaydedildi.");
        }
        else
        {
            Console.WriteLine("Sonuç kaydedilmedi.");
        }

        Console.WriteLine("\n\nYeniden hesaplamak için Y, çıkmak için Enter: ");
        string restart = Console.ReadLine();
        if (restart.Trim().ToLower() == "y") goto Restart;
    }

    static void ProgressBar(BigInteger total, BigInteger current)
    {
        const int barSize = 40;

        // With current 10 and total 40, percent is 0.25, so 10 of 40 cells are filled and the bar
        // shows 25 %.
        double percent = (double)((decimal)current / (decimal)total);

        int filled = (int)(percent * barSize);
        string bar = "[" + new string('#', filled).PadRight(barSize) + $"] {percent:P0}";

        Console.Write(bar.PadRight(Console.WindowWidth));
    }

    static string ShortenBigInteger(BigInteger num)
    {
        string s = num.ToString();
        // A 25-digit number becomes its first digit, a dot, the next four digits and x10^24.
        if (s.Length <= 20)
            return s;

        string head = s.Substring(0, 5);
        int exp = s.Length - 1;
        return $"{head[0]}.{head.Substring(1)} x10^{exp}";
    }

}
