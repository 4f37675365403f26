/*
 * Takes one questionnaire graph through insert, reload, update and delete, and a final reload, all
 * on one open connection. Each stage gets a fresh DataContext from NewContext, so its reads come
 * from the database rather than from objects cached by the earlier context.
 */
namespace Questionnaire.DataEntities.Tests
{
    using System.Data.Linq;
    using System.Linq;
    using SqlServer;
    using Xunit;

    /// <summary>
    /// The storage job: storing and loading a questionnaire through a DataContext, over the SQL Server stand-in.
    /// </summary>
    public class StorageTests
    {
        /// <summary>
        /// Stored entities get their keys, read back through their associations, and take later changes.
        /// </summary>
        [Fact]
        public void QuestionnaireIsStoredLoadedChangedAndDeleted()
        {
            using (SqlServerConnection connection = new SqlServerConnection())
            {
                // Open must come first, because it attaches dbo and enables foreign keys before
                // CreateDatabase sends its tables.
                connection.Open();
                DataContext context = NewContext(connection);
                context.CreateDatabase();
                QuestionType type = new QuestionType { typeName = "Habits" };
                Question question = new Question { question1 = "Hours online?", QuestionType = type };
                question.Options.Add(new Options { optionName = "Few", optionScroe = 1 });
                question.Options.Add(new Options { optionName = "Many", optionScroe = 5 });
                Users user = new Users { nickname = "lin", age = 28 };
                // The answer is never inserted directly. It is reached through user, and it takes
                // both keys only once user and the option have theirs.
                UserAnswer answer = new UserAnswer { Users = user, Options = question.Options[1] };
                context.GetTable<QuestionType>().InsertOnSubmit(type);
                context.GetTable<Users>().InsertOnSubmit(user);
                context.SubmitChanges();

                // A key still at 0 would mean the value the database assigned was never read back
                // into the object.
                Assert.NotEqual(0m, type.typeId);
                // After the parent's insert, the child's foreign key is copied from the parent's
                // new key.
                Assert.Equal(type.typeId, question.typeId);
                Assert.NotEqual(question.Options[0].optionId, question.Options[1].optionId);
                Assert.All(question.Options, option => Assert.Equal(question.questionId, option.questionId));
                Assert.NotEqual(0m, answer.answerId);
                Assert.Equal(new decimal?[] { user.userId, question.Options[1].optionId }, new[] { answer.userId, answer.optionId });

                context = NewContext(connection);
                Question loaded = context.GetTable<QuestionType>().Single().Question.Single();
                // Ordering by score makes the check independent of the order in which the option
                // rows come back.
                Assert.Equal(new[] { "Few", "Many" }, loaded.Options.OrderBy(option => option.optionScroe).Select(option => option.optionName));
                Users loadedUser = context.GetTable<Users>().Single();
                UserAnswer loadedAnswer = loadedUser.UserAnswer.Single();
                Assert.Equal("Many", loadedAnswer.Options.optionName);
                // Within one context, the same key yields the same object, so reaching the
                // question through the answer gives the instance already loaded.
                Assert.Same(loaded, loadedAnswer.Options.Question);

                loadedUser.age = 29;
                context.GetTable<UserAnswer>().DeleteOnSubmit(loadedAnswer);
                // The changed age and the deleted answer go out in this one SubmitChanges.
                context.SubmitChanges();

                context = NewContext(connection);
                Assert.Equal(29, context.GetTable<Users>().Single().age);
                Assert.Empty(context.GetTable<UserAnswer>());
            }
        }

        /// <summary>
        /// Makes a DataContext on the connection that knows the five tables.
        /// </summary>
        /// <param name="connection">The open connection.</param>
        /// <returns>The context.</returns>
        private static DataContext NewContext(SqlServerConnection connection)
        {
            // Each entity type is touched so the context's mapping knows all five tables before
            // any query or CreateDatabase.
            DataContext context = new DataContext(connection);
            context.GetTable<QuestionType>();
            context.GetTable<Question>();
            context.GetTable<Options>();
            context.GetTable<Users>();
            context.GetTable<UserAnswer>();
            return context;
        }
    }
}
