namespace Questionnaire.DataEntities.Tests
{
    using System.Collections.Generic;
    using System.Data.Linq;
    using Xunit;

    /// <summary>
    /// The in-memory jobs: building a questionnaire, recording answers, change notification
    /// and the foreign key rule they rest on.
    /// </summary>
    public class EntitiesTests
    {
        /// <summary>
        /// Setting a question's type, or adding it to a type's set, links both sides and copies the key.
        /// </summary>
        [Fact]
        public void QuestionJoinsAndLeavesItsType()
        {
            QuestionType first = new QuestionType { typeId = 1 };
            QuestionType second = new QuestionType { typeId = 2 };
            Question question = new Question();

            question.QuestionType = first;
            Assert.Contains(question, first.Question);
            // Keys are decimals, hence 1m.
            Assert.Equal(1m, question.typeId);

            // Adding the question to a second set takes it out of the first, so a question is in
            // at most one type's set.
            second.Question.Add(question);
            Assert.Same(second, question.QuestionType);
            Assert.Equal(2m, question.typeId);
            Assert.DoesNotContain(question, first.Question);

            // Removing the question clears the reference and leaves typeId null, not 0.
            second.Question.Remove(question);
            Assert.Null(question.QuestionType);
            Assert.Null(question.typeId);
        }

        /// <summary>
        /// Adding an option to a question's set links it; setting its question moves it; removing it clears both.
        /// </summary>
        [Fact]
        public void OptionJoinsAndLeavesItsQuestion()
        {
            Question first = new Question { questionId = 1 };
            Question second = new Question { questionId = 2 };
            Options option = new Options();

            first.Options.Add(option);
            Assert.Same(first, option.Question);
            Assert.Equal(1m, option.questionId);

            option.Question = second;
            Assert.Contains(option, second.Options);
            Assert.DoesNotContain(option, first.Options);
            Assert.Equal(2m, option.questionId);

            second.Options.Remove(option);
            Assert.Null(option.Question);
            Assert.Null(option.questionId);
        }

        /// <summary>
        /// An answer recorded for a user and an option is linked on both sides and takes both keys.
        /// </summary>
        [Fact]
        public void AnswerLinksUserAndOption()
        {
            Users user = new Users { userId = 7 };
            Users other = new Users { userId = 8 };
            Options option = new Options { optionId = 3 };
            UserAnswer answer = new UserAnswer();

            user.UserAnswer.Add(answer);
            answer.Options = option;
            Assert.Same(user, answer.Users);
            Assert.Equal(7m, answer.userId);
            Assert.Contains(answer, option.UserAnswer);
            Assert.Equal(3m, answer.optionId);

            answer.Users = other;
            Assert.Contains(answer, other.UserAnswer);
            Assert.DoesNotContain(answer, user.UserAnswer);

            option.UserAnswer.Remove(answer);
            Assert.Null(answer.Options);
            Assert.Null(answer.optionId);
            // Re-adding after a removal shows that a cleared link can be set again through the
            // set.
            option.UserAnswer.Add(answer);
            Assert.Same(option, answer.Options);
        }

        /// <summary>
        /// A setter raises PropertyChanging, then PropertyChanged with its name, and nothing for the same value.
        /// </summary>
        [Fact]
        public void SetterRaisesChangingThenChanged()
        {
            Question question = new Question();
            List<string> events = new List<string>();
            question.PropertyChanging += (sender, e) => events.Add("changing");
            question.PropertyChanged += (sender, e) => events.Add("changed " + e.PropertyName);

            // The first setting differs from the unset value, so both events fire, with changing
            // first.
            question.question1 = "Age?";
            Assert.Equal(new[] { "changing", "changed question1" }, events);

            events.Clear();
            question.question1 = "Age?";
            Assert.Empty(events);
        }

        /// <summary>
        /// A foreign key set while its reference is assigned throws and keeps the old value; without one it is taken.
        /// </summary>
        [Fact]
        public void ForeignKeyIsRefusedOnlyUnderAssignedReference()
        {
            // Each reference is set in the initializer, so each key already holds the referenced
            // entity's key before the setters below run.
            Question question = new Question { QuestionType = new QuestionType { typeId = 1 } };
            Options option = new Options { Question = new Question { questionId = 2 } };
            UserAnswer answer = new UserAnswer { Users = new Users { userId = 3 }, Options = new Options { optionId = 4 } };

            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => question.typeId = 9);
            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => option.questionId = 9);
            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => answer.userId = 9);
            Assert.Throws<ForeignKeyReferenceAlreadyHasValueException>(() => answer.optionId = 9);
            // The failed setters left every key at the value its reference gave it.
            Assert.Equal(new decimal?[] { 1, 2, 3, 4 }, new[] { question.typeId, option.questionId, answer.userId, answer.optionId });

            // No reference is assigned here, so each key is taken as given.
            question = new Question { typeId = 5 };
            option = new Options { questionId = 6 };
            answer = new UserAnswer { userId = 7, optionId = 8 };
            Assert.Equal(new decimal?[] { 5, 6, 7, 8 }, new[] { question.typeId, option.questionId, answer.userId, answer.optionId });
        }
    }
}
