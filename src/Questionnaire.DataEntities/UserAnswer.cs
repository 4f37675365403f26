/*
 * Maps rows of the dbo.UserAnswer table to LINQ to SQL objects, each recording that a user chose
 * an option, with an optional test date. The row holds two foreign keys, userId and optionId, each
 * paired with a reference, Users and Options. Assigning a reference removes this answer from the
 * previous parent's UserAnswer set, adds it to the new parent's set and copies that parent's key
 * into the matching key field. The raw key setters throw once their reference is loaded or
 * assigned, so after linking, keys change only through the references. Scalar setters skip equal
 * values and otherwise raise changing and changed notifications around the store.
 */
namespace Questionnaire.DataEntities
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;

    /// <summary>
    /// 用户提交问卷测试表
    /// </summary>
    [Table(Name = "dbo.UserAnswer")]
    public class UserAnswer : Entities
    {
        /// <summary>
        /// _answerId
        /// </summary>
        private decimal _answerId;

        /// <summary>
        /// _userId
        /// </summary>
        private System.Nullable<decimal> _userId;

        /// <summary>
        /// _optionId
        /// </summary>
        private System.Nullable<decimal> _optionId;

        /// <summary>
        /// _testDate
        /// </summary>
        private System.Nullable<DateTime> _testDate;

        /// <summary>
        /// _Options
        /// </summary>
        private EntityRef<Options> _Options;

        /// <summary>
        /// _Users
        /// </summary>
        private EntityRef<Users> _Users;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserAnswer"/> class.
        /// </summary>
        public UserAnswer()
        {
            // Both references start unloaded and unassigned, which leaves userId and optionId
            // writable directly and lets the first assignment of either reference always run.
            this._Options = default(EntityRef<Options>);
            this._Users = default(EntityRef<Users>);
        }

        /// <summary>
        /// Gets or sets the answer id.
        /// </summary>
        /// <value>The answer id.</value>
        [Column(Storage = "_answerId", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal answerId
        {
            get
            {
                return this._answerId;
            }
            set
            {
                if ((this._answerId != value))
                {
                    this.SendPropertyChanging();
                    this._answerId = value;
                    this.SendPropertyChanged("answerId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        [Column(Storage = "_userId", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> userId
        {
            get
            {
                return this._userId;
            }
            set
            {
                if ((this._userId != value))
                {
                    // Refuses a new userId once Users is loaded or assigned, as the key and the
                    // reference would then name different users; assigning Users sets both.
                    if (this._Users.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._userId = value;
                    this.SendPropertyChanged("userId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the option id.
        /// </summary>
        /// <value>The option id.</value>
        [Column(Storage = "_optionId", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> optionId
        {
            get
            {
                return this._optionId;
            }
            set
            {
                if ((this._optionId != value))
                {
                    // The same guard for the option link: after Options is set, write Options
                    // rather than optionId.
                    if (this._Options.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._optionId = value;
                    this.SendPropertyChanged("optionId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the test date.
        /// </summary>
        /// <value>The test date.</value>
        [Column(Storage = "_testDate", DbType = "DateTime")]
        public System.Nullable<DateTime> testDate
        {
            get
            {
                return this._testDate;
            }
            set
            {
                // Nullable comparison: null against null is equal and skips the notifications;
                // null against any date counts as a change.
                if ((this._testDate != value))
                {
                    this.SendPropertyChanging();
                    this._testDate = value;
                    this.SendPropertyChanged("testDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        [Association(Name = "Options_UserAnswer", Storage = "_Options", ThisKey = "optionId", OtherKey = "optionId", IsForeignKey = true)]
        public Options Options
        {
            get
            {
                return this._Options.Entity;
            }
            set
            {
                Options previousValue = this._Options.Entity;
                // Runs when the option differs or when the reference was never assigned, so
                // assigning null to a new answer still marks it assigned and sets optionId to
                // null.
                if (((previousValue != value)
                            || (this._Options.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove because Remove runs the old option's
                        // detach_UserAnswer, which sets Options = null here; that call then sees
                        // null already and returns.
                        this._Options.Entity = null;
                        previousValue.UserAnswer.Remove(this);
                    }
                    this._Options.Entity = value;
                    if ((value != null))
                    {
                        value.UserAnswer.Add(this);
                        // Copies the option's current optionId into the field, bypassing the
                        // optionId setter that would now throw.
                        this._optionId = value.optionId;
                    }
                    else
                    {
                        // With no option, the foreign key becomes null, so optionId and Options
                        // stay consistent.
                        this._optionId = default(Nullable<decimal>);
                    }
                    this.SendPropertyChanged("Options");
                }
            }
        }

        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        /// <value>The users.</value>
        [Association(Name = "Users_UserAnswer", Storage = "_Users", ThisKey = "userId", OtherKey = "userId", IsForeignKey = true)]
        public Users Users
        {
            get
            {
                return this._Users.Entity;
            }
            set
            {
                Users previousValue = this._Users.Entity;
                // As for Options: a change, or the first assignment of Users, including null,
                // passes.
                if (((previousValue != value)
                            || (this._Users.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Nulling first turns the detach_UserAnswer call run by Remove into a
                        // no-op re-entry of this setter.
                        this._Users.Entity = null;
                        previousValue.UserAnswer.Remove(this);
                    }
                    this._Users.Entity = value;
                    if ((value != null))
                    {
                        value.UserAnswer.Add(this);
                        // The user's key is copied into the field directly; after this, writing
                        // userId throws until the reference is reset.
                        this._userId = value.userId;
                    }
                    else
                    {
                        this._userId = default(Nullable<decimal>);
                    }
                    this.SendPropertyChanged("Users");
                }
            }
        }
    }
}
