/*
 * Reads a lesson count and that many grades from the console, checks each one, then prints the
 * grades and their average, repeating until the user answers E. The count must be a positive
 * integer, and each grade must be a number from 0 to 20. If input ends at either prompt, Main
 * returns. Each accepted grade is added to total and appended to a comma-separated list, so the
 * average is total divided by the count.
 */
using System;

namespace miniProjectPractice
{
    internal class Program
    {
        static void Main(string[] args)
        {
            //آرگومنت های پیش فرض
            Console.BackgroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Black;

            // حلقه اصلی برنامه
            bool isRunning = true;
            while (isRunning)
            {
                // دریافت تعداد درس ها از کاربر
                Console.WriteLine("In the name of Doravel.");
                Console.WriteLine("DorMessage : This program calculates your average.");

                Console.Write("DorMessage : Please enter the number of lessons: ");
                int numberOfClasses;
                string input;
                // Assigning inside the condition keeps the raw text in input, so the null check
                // below can tell ended input apart from bad text; rejecting zero and negatives
                // keeps the later division from dividing by zero.
                while (!int.TryParse(input = Console.ReadLine(), out numberOfClasses) || numberOfClasses <= 0)
                {
                    // ReadLine gives null once the input has ended, so no answer can come
                    if (input == null)
                    {
                        return;
                    }
                    Console.Write("DorErr : Invalid input! Please enter a valid number of lessons: ");
                }

                // ذخیره نمرات در یک آرایه
                float[] grades = new float[numberOfClasses];
                float total = 0;
                string gradesStr = "";


                // دریافت نمرات از کاربر
                for (int i = 0; i < numberOfClasses; i++)
                {
                    Console.Write($"DorMessage : Please enter the grade of Lesson {i + 1}: ");
                    // TryParse writes straight into the array slot; a rejected value is
                    // overwritten by the next try, so only accepted grades reach total.
                    while (!float.TryParse(input = Console.ReadLine(), out grades[i]) || grades[i] < 0 || grades[i] > 20)
                    {
                        if (input == null)
                        {
                            return;
                        }
                        Console.Write($"DorErr : Invalid input! Please enter a valid grade (0-20) for Lesson {i + 1}: ");
                    }


                    total += grades[i];
                    // The separator is skipped after the last grade, so grades 15 and 18 give "15,
                    // 18".
                    gradesStr += grades[i] + (i == numberOfClasses - 1 ? "" : ", ");
                }

                // محاسبه میانگین
                float average = total / numberOfClasses;

                // نمایش نتیجه
                Console.WriteLine("------------------------------------------------------");
                Console.WriteLine("DorMessage : Your grades in the subjects are: " + gradesStr);
                // With grades 15 and 18, total is 33 and the average is 33 / 2 = 16.5.
                Console.WriteLine($"DorMessage : Average: {average}");

                Console.WriteLine("DorMessage : Press the 'E' key to exit the program. Otherwise, press any key to restart.");

                // چک کردن کلید E
                if (Console.ReadLine()?.Trim().ToUpper() == "E")
                {
                    Console.WriteLine("------------------------------ Exit ------------------------------");
                    Console.WriteLine("DOR.\n King Doravel.");
                    Console.WriteLine("Made by Doravel.");  
                    
                    isRunning = false;
                }
                else
                {
                    Console.WriteLine("---------------------------- Restart ----------------------------\n");
                    Console.WriteLine("Just Doravel.");

                }
            }
        }
    }
}
