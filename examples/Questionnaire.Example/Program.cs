/*
 * Builds a questionnaire with one type, two questions and their options, and a user with two
 * answers, all linked in memory through association properties. It then stores the whole graph by
 * inserting only the type and the user. A second DataContext on the same open connection reads the
 * rows back and prints them by following the associations. All of this runs inside one using
 * block, because the database lives only while the connection is open.
 */
namespace Questionnaire.Example
{
    using System;
    using System.Data.Linq;
    using System.Linq;
    using Questionnaire.DataEntities;
    using SqlServer;

    /// <summary>
    /// Stores a questionnaire and a user's answers through LINQ to SQL, then reads them back.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Builds, stores and prints the questionnaire.
        /// </summary>
        public static void Main()
        {
            // Disposing the connection at the end of this block also discards the in-memory
            // database and everything written to it.
            using (SqlServerConnection connection = new SqlServerConnection())
            {
                // Open attaches the dbo database and turns on foreign-key checks, so it has to
                // come before CreateDatabase.
                connection.Open();
                DataContext context = new DataContext(connection);
                // CreateDatabase makes tables only for the types the context's mapping already
                // knows, so each of the five is touched first; a type left out would get no table.
                context.GetTable<QuestionType>();
                context.GetTable<Question>();
                context.GetTable<Options>();
                context.GetTable<Users>();
                context.GetTable<UserAnswer>();
                context.CreateDatabase();

                QuestionType type = new QuestionType { typeName = "Internet habits" };
                Question hours = new Question { question1 = "How many hours a day are you online?", questionScroe = 10, QuestionType = type };
                hours.Options.Add(new Options { optionName = "Less than one", optionScroe = 2 });
                hours.Options.Add(new Options { optionName = "One to four", optionScroe = 5 });
                hours.Options.Add(new Options { optionName = "More than four", optionScroe = 10 });
                Question place = new Question { question1 = "Where are you online most?", questionScroe = 5, QuestionType = type };
                place.Options.Add(new Options { optionName = "At home", optionScroe = 5 });
                place.Options.Add(new Options { optionName = "At work", optionScroe = 3 });

                Users user = new Users { nickname = "lin", sex = false, age = 28, work = "teacher", internetTime = "2015" };
                // hours.Options[1] is "One to four". Adding the answer to the user's set links it
                // to the user, and setting Options links it to that option.
                user.UserAnswer.Add(new UserAnswer { Options = hours.Options[1], testDate = DateTime.Today });
                user.UserAnswer.Add(new UserAnswer { Options = place.Options[0], testDate = DateTime.Today });

                try
                {
                    // hours already has a QuestionType assigned, so this setter throws and typeId
                    // keeps the key copied from type.
                    hours.typeId = 99;
                }
                catch (ForeignKeyReferenceAlreadyHasValueException exception)
                {
                    Console.WriteLine("Setting typeId under an assigned QuestionType: " + exception.Message);
                }

                // Only the two root objects are inserted. Questions and options are reached
                // through type, and answers through user, so SubmitChanges writes them too.
                context.GetTable<QuestionType>().InsertOnSubmit(type);
                context.GetTable<Users>().InsertOnSubmit(user);
                context.SubmitChanges();

                // A new context has no cached objects, so these reads come from the database
                // instead of returning the instances built above.
                DataContext reader = new DataContext(connection);
                // Single throws unless the table holds exactly one row; one type was stored.
                QuestionType storedType = reader.GetTable<QuestionType>().Single();
                Console.WriteLine("Type {0}: {1}", storedType.typeId, storedType.typeName);
                foreach (Question question in storedType.Question)
                {
                    Console.WriteLine("  Question {0}: {1} ({2} points)", question.questionId, question.question1, question.questionScroe);
                    foreach (Options option in question.Options)
                    {
                        Console.WriteLine("    Option {0}: {1} ({2})", option.optionId, option.optionName, option.optionScroe);
                    }
                }

                Users storedUser = reader.GetTable<Users>().Single();
                Console.WriteLine("User {0}: {1}, {2}, {3}", storedUser.userId, storedUser.nickname, storedUser.age, storedUser.work);
                foreach (UserAnswer answer in storedUser.UserAnswer)
                {
                    Console.WriteLine("  Answer {0}: option {1}, {2} to \"{3}\"", answer.answerId, answer.optionId, answer.Options.optionName, answer.Options.Question.question1);
                }
            }
        }
    }
}
