namespace Questionnaire.DataEntities
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// 问题分类表
    /// </summary>
    [Table(Name = "dbo.QuestionType")]
    public class QuestionType : Entities
    {
        /// <summary>
        /// _typeId
        /// </summary>
        private decimal _typeId;

        /// <summary>
        /// _typeName
        /// </summary>
        private string _typeName;

        /// <summary>
        /// _Question
        /// </summary>
        private EntitySet<Question> _Question;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuestionType"/> class.
        /// </summary>
        public QuestionType()
        {
            // Callbacks keep each question's QuestionType in step with membership of this set.
            // This type holds only the collection side of the association, so typeId has no
            // foreign key check here.
            this._Question = new EntitySet<Question>(new Action<Question>(this.attach_Question), new Action<Question>(this.detach_Question));
        }

        /// <summary>
        /// Gets or sets the type id.
        /// </summary>
        /// <value>The type id.</value>
        [Column(Storage = "_typeId", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal typeId
        {
            get
            {
                return this._typeId;
            }
            set
            {
                // Equal values raise no notices.
                if ((this._typeId != value))
                {
                    this.SendPropertyChanging();
                    // Database identity, read back after insert through AutoSync. Questions copy
                    // it when attached, so before insert they copy 0.
                    this._typeId = value;
                    this.SendPropertyChanged("typeId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        [Column(Storage = "_typeName", DbType = "VarChar(128) NOT NULL", CanBeNull = false)]
        public string typeName
        {
            get
            {
                return this._typeName;
            }
            set
            {
                if ((this._typeName != value))
                {
                    this.SendPropertyChanging();
                    this._typeName = value;
                    this.SendPropertyChanged("typeName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the question.
        /// </summary>
        /// <value>The question.</value>
        [Association(Name = "QuestionType_Question", Storage = "_Question", ThisKey = "typeId", OtherKey = "typeId")]
        public EntitySet<Question> Question
        {
            get
            {
                return this._Question;
            }
            set
            {
                // Assign keeps this EntitySet instance, with its callbacks, and swaps only its
                // contents.
                this._Question.Assign(value);
            }
        }

        /// <summary>
        /// Attach the question.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void attach_Question(Question entity)
        {
            // Adding a question counts as a change to this type as well.
            this.SendPropertyChanging();
            // Also sets the question's typeId through its QuestionType setter.
            entity.QuestionType = this;
        }

        /// <summary>
        /// Detach the question.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void detach_Question(Question entity)
        {
            this.SendPropertyChanging();
            // Clears the question's reference and typeId.
            entity.QuestionType = null;
        }
    }
}
