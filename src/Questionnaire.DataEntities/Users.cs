namespace Questionnaire.DataEntities
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// 用户类
    /// </summary>
    [Table(Name = "dbo.Users")]
    public class Users : Entities
    {
        /// <summary>
        /// _userId
        /// </summary>
        private decimal _userId;

        /// <summary>
        /// _nickname
        /// </summary>
        private string _nickname;

        /// <summary>
        /// _sex
        /// </summary>
        private System.Nullable<bool> _sex;

        /// <summary>
        /// _age
        /// </summary>
        private System.Nullable<int> _age;

        /// <summary>
        /// _work
        /// </summary>
        private string _work;

        /// <summary>
        /// _internetTime
        /// </summary>
        private string _internetTime;

        /// <summary>
        /// _UserAnswer
        /// </summary>
        private EntitySet<UserAnswer> _UserAnswer;

        /// <summary>
        /// Initializes a new instance of the <see cref="Users"/> class.
        /// </summary>
        public Users()
        {
            // The callbacks keep each answer's Users reference in step with membership of this
            // set. Users holds only the collection side, so userId has no foreign key check here.
            this._UserAnswer = new EntitySet<UserAnswer>(new Action<UserAnswer>(this.attach_UserAnswer), new Action<UserAnswer>(this.detach_UserAnswer));
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        [Column(Storage = "_userId", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal userId
        {
            get
            {
                return this._userId;
            }
            set
            {
                // Equal values raise no notices, so no change is reported for them.
                if ((this._userId != value))
                {
                    this.SendPropertyChanging();
                    // Database identity, read back after insert by AutoSync. Answers attached
                    // before then copy 0 as their userId.
                    this._userId = value;
                    this.SendPropertyChanged("userId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the nickname.
        /// </summary>
        /// <value>The nickname.</value>
        [Column(Storage = "_nickname", DbType = "VarChar(32)")]
        public string nickname
        {
            get
            {
                return this._nickname;
            }
            set
            {
                if ((this._nickname != value))
                {
                    this.SendPropertyChanging();
                    // The column type limits nicknames to 32 characters. This setter checks no
                    // length.
                    this._nickname = value;
                    this.SendPropertyChanged("nickname");
                }
            }
        }

        /// <summary>
        /// Gets or sets the sex.
        /// </summary>
        /// <value>The sex.</value>
        [Column(Storage = "_sex", DbType = "Bit")]
        public System.Nullable<bool> sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                // Null means no value stored. The setter gives true and false no meaning of its
                // own.
                if ((this._sex != value))
                {
                    this.SendPropertyChanging();
                    this._sex = value;
                    this.SendPropertyChanged("sex");
                }
            }
        }

        /// <summary>
        /// Gets or sets the age.
        /// </summary>
        /// <value>The age.</value>
        [Column(Storage = "_age", DbType = "Int")]
        public System.Nullable<int> age
        {
            get
            {
                return this._age;
            }
            set
            {
                if ((this._age != value))
                {
                    this.SendPropertyChanging();
                    // Any int, including negative values, is accepted. The setter checks no range.
                    this._age = value;
                    this.SendPropertyChanged("age");
                }
            }
        }

        /// <summary>
        /// Gets or sets the work.
        /// </summary>
        /// <value>The work.</value>
        [Column(Name = "[work]", Storage = "_work", DbType = "VarChar(128)")]
        public string work
        {
            get
            {
                return this._work;
            }
            set
            {
                // The column name is bracketed so SQL Server reads work as an identifier rather
                // than a keyword.
                if ((this._work != value))
                {
                    this.SendPropertyChanging();
                    this._work = value;
                    this.SendPropertyChanged("work");
                }
            }
        }

        /// <summary>
        /// Gets or sets the internet time.
        /// </summary>
        /// <value>The internet time.</value>
        [Column(Storage = "_internetTime", DbType = "VarChar(128)")]
        public string internetTime
        {
            get
            {
                return this._internetTime;
            }
            set
            {
                if ((this._internetTime != value))
                {
                    this.SendPropertyChanging();
                    // Stored as free text up to 128 characters, not as a time value.
                    this._internetTime = value;
                    this.SendPropertyChanged("internetTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user answer.
        /// </summary>
        /// <value>The user answer.</value>
        [Association(Name = "Users_UserAnswer", Storage = "_UserAnswer", ThisKey = "userId", OtherKey = "userId")]
        public EntitySet<UserAnswer> UserAnswer
        {
            get
            {
                return this._UserAnswer;
            }
            set
            {
                // Assign keeps this EntitySet instance, with the constructor's callbacks, and only
                // replaces its answers.
                this._UserAnswer.Assign(value);
            }
        }

        /// <summary>
        /// Attach the user answer.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void attach_UserAnswer(UserAnswer entity)
        {
            // Adding an answer also counts as a change to this user.
            this.SendPropertyChanging();
            // The answer's Users setter then copies userId and removes it from any previous user's
            // set.
            entity.Users = this;
        }

        /// <summary>
        /// Detach the user answer.
        /// </summary>
        /// <param name="entity">The entity.</param>
        private void detach_UserAnswer(UserAnswer entity)
        {
            this.SendPropertyChanging();
            // Clears the answer's Users reference and sets its userId to null.
            entity.Users = null;
        }
    }
}
