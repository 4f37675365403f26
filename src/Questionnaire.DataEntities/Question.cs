/*
 * Maps rows of the dbo.Question table to LINQ to SQL objects: each question may belong to one
 * QuestionType and owns a set of Options. Scalar setters do nothing for an equal value and
 * otherwise wrap the store in changing and changed notifications. Assigning QuestionType moves
 * this question from the old type's Question set to the new one's and copies the type key into
 * typeId. Adding to or removing from Options runs attach_Options or detach_Options, which set or
 * clear each option's Question, so both ends of the link stay consistent.
 */
namespace Questionnaire.DataEntities
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;

    /// <summary>
    /// 问题表
    /// </summary>
    [Table(Name = "dbo.Question")]
    public class Question : Entities
    {
        /// <summary>
        /// _questionId
        /// </summary>
        private decimal _questionId;

        /// <summary>
        /// _typeId
        /// </summary>
        private System.Nullable<decimal> _typeId;

        /// <summary>
        /// _question1
        /// </summary>
        private string _question1;

        /// <summary>
        /// _questionScroe
        /// </summary>
        private System.Nullable<int> _questionScroe;

        /// <summary>
        /// _Options
        /// </summary>
        private EntitySet<Options> _Options;

        /// <summary>
        /// _QuestionType
        /// </summary>
        private EntityRef<QuestionType> _QuestionType;

        /// <summary>
        /// Initializes a new instance of the <see cref="Question"/> class.
        /// </summary>
        public Question()
        {
            // The callbacks handed to the set keep each option's Question pointing at the question
            // whose set holds it.
            this._Options = new EntitySet<Options>(new Action<Options>(this.attach_Options), new Action<Options>(this.detach_Options));
            // An empty reference with HasLoadedOrAssignedValue false, so typeId may still be
            // written directly until QuestionType is loaded or assigned.
            this._QuestionType = default(EntityRef<QuestionType>);
        }

        /// <summary>
        /// Gets or sets the question id.
        /// </summary>
        /// <value>The question id.</value>
        [Column(Storage = "_questionId", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal questionId
        {
            get
            {
                return this._questionId;
            }
            set
            {
                if ((this._questionId != value))
                {
                    this.SendPropertyChanging();
                    this._questionId = value;
                    this.SendPropertyChanged("questionId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the type id.
        /// </summary>
        /// <value>The type id.</value>
        [Column(Storage = "_typeId", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> typeId
        {
            get
            {
                return this._typeId;
            }
            set
            {
                if ((this._typeId != value))
                {
                    // Throws once QuestionType is loaded or assigned, so the key never drifts from
                    // the referenced type; change the link through QuestionType.
                    if (this._QuestionType.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._typeId = value;
                    this.SendPropertyChanged("typeId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the question1.
        /// </summary>
        /// <value>The question1.</value>
        [Column(Name = "question", Storage = "_question1", DbType = "VarChar(128)")]
        public string question1
        {
            get
            {
                return this._question1;
            }
            set
            {
                // The property is named question1 but maps to the table's question column, as set
                // by Name in the attribute.
                if ((this._question1 != value))
                {
                    this.SendPropertyChanging();
                    this._question1 = value;
                    this.SendPropertyChanged("question1");
                }
            }
        }

        /// <summary>
        /// Gets or sets the question scroe.
        /// </summary>
        /// <value>The question scroe.</value>
        [Column(Storage = "_questionScroe", DbType = "Int")]
        public System.Nullable<int> questionScroe
        {
            get
            {
                return this._questionScroe;
            }
            set
            {
                if ((this._questionScroe != value))
                {
                    this.SendPropertyChanging();
                    this._questionScroe = value;
                    this.SendPropertyChanged("questionScroe");
                }
            }
        }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        [Association(Name = "Question_Options", Storage = "_Options", ThisKey = "questionId", OtherKey = "questionId")]
        public EntitySet<Options> Options
        {
            get
            {
                return this._Options;
            }
            set
            {
                // Assign refills the existing set, so the field keeps its original instance and
                // callbacks.
                this._Options.Assign(value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the question.
        /// </summary>
        /// <value>The type of the question.</value>
        [Association(Name = "QuestionType_Question", Storage = "_QuestionType", ThisKey = "typeId", OtherKey = "typeId", IsForeignKey = true)]
        public QuestionType QuestionType
        {
            get
            {
                return this._QuestionType.Entity;
            }
            set
            {
                QuestionType previousValue = this._QuestionType.Entity;
                // A new question passes here even for QuestionType = null, since the reference was
                // never assigned; that write leaves typeId null and marks the reference assigned.
                if (((previousValue != value)
                            || (this._QuestionType.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Nulling the reference first makes the detach_Question callback run by
                        // Remove, which sets QuestionType = null, a no-op instead of a second
                        // removal.
                        this._QuestionType.Entity = null;
                        previousValue.Question.Remove(this);
                    }
                    // Set before the Add so that the attach_Question callback it triggers sees the
                    // same type and returns.
                    this._QuestionType.Entity = value;
                    if ((value != null))
                    {
                        value.Question.Add(this);
                        // Updated through the field because the typeId setter throws once the
                        // reference is assigned.
                        this._typeId = value.typeId;
                    }
                    else
                    {
                        this._typeId = default(Nullable<decimal>);
                    }
                    this.SendPropertyChanged("QuestionType");
                }
            }
        }

        /// <summary>
        /// Attach the options.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void attach_Options(Options entity)
        {
            // Raises this question's changing notification, then links the option back, which also
            // copies questionId into the option.
            this.SendPropertyChanging();
            entity.Question = this;
        }

        /// <summary>
        /// Detach the options.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void detach_Options(Options entity)
        {
            this.SendPropertyChanging();
            // Clearing the option's Question also sets the option's questionId to null.
            entity.Question = null;
        }
    }
}
