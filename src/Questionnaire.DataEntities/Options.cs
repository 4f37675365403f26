/*
 * Maps rows of the dbo.Options table to LINQ to SQL objects, each an answer option that may belong
 * to one Question and be chosen by many UserAnswer rows. Scalar setters ignore equal values;
 * otherwise they raise the changing notification, store the field, then raise the changed
 * notification with the property name. The Question reference and the UserAnswer set keep both
 * sides of each link in step: assigning Question moves this option between questions' Options sets
 * and rewrites questionId, while adding to or removing from UserAnswer runs callbacks that set or
 * clear each answer's back-reference.
 */
namespace Questionnaire.DataEntities
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;

    /// <summary>
    /// 问题选项表
    /// </summary>
    [Table(Name = "dbo.Options")]
    public class Options : Entities
    {
        /// <summary>
        /// _optionId
        /// </summary>
        private decimal _optionId;

        /// <summary>
        /// _questionId
        /// </summary>
        private System.Nullable<decimal> _questionId;

        /// <summary>
        /// _optionName
        /// </summary>
        private string _optionName;

        /// <summary>
        /// _optionScroe
        /// </summary>
        private System.Nullable<int> _optionScroe;

        /// <summary>
        /// _UserAnswer
        /// </summary>
        private EntitySet<UserAnswer> _UserAnswer;

        /// <summary>
        /// _Question
        /// </summary>
        private EntityRef<Question> _Question;

        /// <summary>
        /// Initializes a new instance of the <see cref="Options"/> class.
        /// </summary>
        public Options()
        {
            // Adding an answer to this set runs attach_UserAnswer, which points that answer's
            // Options at this option; removing one runs detach_UserAnswer, which clears it.
            this._UserAnswer = new EntitySet<UserAnswer>(new Action<UserAnswer>(this.attach_UserAnswer), new Action<UserAnswer>(this.detach_UserAnswer));
            // Starts neither loaded nor assigned, so the first Question assignment always runs and
            // questionId can still be written directly until then.
            this._Question = default(EntityRef<Question>);
        }

        /// <summary>
        /// Gets or sets the option id.
        /// </summary>
        /// <value>The option id.</value>
        [Column(Storage = "_optionId", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal optionId
        {
            get
            {
                return this._optionId;
            }
            set
            {
                if ((this._optionId != value))
                {
                    this.SendPropertyChanging();
                    this._optionId = value;
                    this.SendPropertyChanged("optionId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the question id.
        /// </summary>
        /// <value>The question id.</value>
        [Column(Storage = "_questionId", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> questionId
        {
            get
            {
                return this._questionId;
            }
            set
            {
                if ((this._questionId != value))
                {
                    // Once the Question reference is loaded or assigned, the key cannot be changed
                    // on its own, because it would disagree with the referenced question; assign
                    // Question instead, which writes the key itself.
                    if (this._Question.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._questionId = value;
                    this.SendPropertyChanged("questionId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the option.
        /// </summary>
        /// <value>The name of the option.</value>
        [Column(Storage = "_optionName", DbType = "VarChar(128) NOT NULL", CanBeNull = false)]
        public string optionName
        {
            get
            {
                return this._optionName;
            }
            set
            {
                if ((this._optionName != value))
                {
                    this.SendPropertyChanging();
                    this._optionName = value;
                    this.SendPropertyChanged("optionName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the option scroe.
        /// </summary>
        /// <value>The option scroe.</value>
        [Column(Storage = "_optionScroe", DbType = "Int")]
        public System.Nullable<int> optionScroe
        {
            get
            {
                return this._optionScroe;
            }
            set
            {
                if ((this._optionScroe != value))
                {
                    this.SendPropertyChanging();
                    this._optionScroe = value;
                    this.SendPropertyChanged("optionScroe");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user answer.
        /// </summary>
        /// <value>The user answer.</value>
        [Association(Name = "Options_UserAnswer", Storage = "_UserAnswer", ThisKey = "optionId", OtherKey = "optionId")]
        public EntitySet<UserAnswer> UserAnswer
        {
            get
            {
                return this._UserAnswer;
            }
            set
            {
                // Copies the given entities into the existing set instead of replacing the field,
                // so the callbacks wired in the constructor stay in effect.
                this._UserAnswer.Assign(value);
            }
        }

        /// <summary>
        /// Gets or sets the question.
        /// </summary>
        /// <value>The question.</value>
        [Association(Name = "Question_Options", Storage = "_Question", ThisKey = "questionId", OtherKey = "questionId", IsForeignKey = true)]
        public Question Question
        {
            get
            {
                return this._Question.Entity;
            }
            set
            {
                Question previousValue = this._Question.Entity;
                // Also passes on the very first write even when the value is unchanged; for
                // example, on a new option, Question = null runs because nothing was assigned yet,
                // and it sets questionId to null.
                if (((previousValue != value)
                            || (this._Question.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove because Remove runs the old
                        // question's detach_Options, which sets Question = null again; that inner
                        // call then sees no change and returns.
                        this._Question.Entity = null;
                        previousValue.Options.Remove(this);
                    }
                    // Stored before the Add below for the same reason: the attach_Options call it
                    // triggers finds this value already in place and does nothing.
                    this._Question.Entity = value;
                    if ((value != null))
                    {
                        value.Options.Add(this);
                        // Writes the field, not the questionId property, since that setter would
                        // now throw with the reference assigned.
                        this._questionId = value.questionId;
                    }
                    else
                    {
                        this._questionId = default(Nullable<decimal>);
                    }
                    this.SendPropertyChanged("Question");
                }
            }
        }

        /// <summary>
        /// Attach the user answer.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void attach_UserAnswer(UserAnswer entity)
        {
            // The answer's Options setter also copies this option's key into the answer's
            // optionId.
            this.SendPropertyChanging();
            entity.Options = this;
        }

        /// <summary>
        /// Detach the user answer.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void detach_UserAnswer(UserAnswer entity)
        {
            this.SendPropertyChanging();
            entity.Options = null;
        }
    }
}
