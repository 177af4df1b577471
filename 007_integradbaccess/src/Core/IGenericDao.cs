namespace integradbaccess.Core
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Defines standard CRUD operations that can be used to implement a Data Access Object
    /// (DAO) pattern. 
    /// </summary>
    /// <typeparam name="T">
    /// The persistent type that will be managed.
    /// </typeparam>
    /// <typeparam name="IdT">
    /// The type of the id for the managed type.
    /// </typeparam>
    public interface IGenericDao<T, IdT>
    {
        /// <summary>
        /// Loads the specified persistent type from the database using the provided id. 
        /// </summary>
        /// <param name="id">
        /// The key to use to load the persistent type from the database.
        /// </param>
        /// <returns>
        /// A fully hydrated instance of the persistent type.
        /// </returns>
	    T Load(IdT id);

        /// <summary>
        /// NHibernate.LockMode lets the caller request a database lock on the loaded row, for
        /// example before an update that must not race with another session.
        /// </summary>
        T Load(IdT id, NHibernate.LockMode lockMode);

        /// <summary>
        /// Query by example: properties named in propertiesToExclude are left out of the match, so
        /// a default value on them does not filter the result.
        /// </summary>
        T Load(T exampleInstance, params string[] propertiesToExclude);

        /// <summary>
        /// Dictionary keys are property names and values are the required values, so one matching
        /// instance is expected.
        /// </summary>
        T Load(Dictionary<string, object> dict);

        /// <summary>
        /// Performs a lookup of all persistent instances of the managed type (T) in the database. 
        /// </summary>
        /// <returns>
        /// A List of persistent instances of T or an empty List if no
        /// persistent instances of the managed type can be found.
        /// </returns>
        List<T> List();

        /// <summary>
        /// Same example matching as the Load overload, but it returns every match instead of one.
        /// </summary>
        List<T> List(T exampleInstance, params string[] propertiesToExclude);

        /// <summary>
        /// Every dictionary entry becomes an equality condition on the named property.
        /// </summary>
        List<T> ListByProperties(Dictionary<string, object> dict);

        /// <summary>
        /// One direction applies to all the listed properties, in the order given.
        /// </summary>
        List<T> ListSorted(bool isAcending, params string[] propertiesToSort);

        /// <summary>
        /// Keys are property names, and values give the direction for each property separately.
        /// </summary>
        List<T> ListSorted(Dictionary<string, string> sortFields);

        /// <summary>
        /// Tests the existance of the persistent type with the provided id in the database.
        /// </summary>
        /// <param name="id">
        /// The id of the persistent type to look for in the database.
        /// </param>
        /// <returns>
        /// True if the persistent type with the provided id exists in the database. False
        /// if the persistent type with the provided id does not exist in the database.
        /// </returns>
	    bool Exist(IdT id);

        /// <summary>
        /// Updates an existing persistent type in the database.
        /// </summary>
        /// <param name="entity">
        /// The instance that contains the state that is to be updated.
        /// </param>
        T Update(T entity);

        /// <summary>
        /// Saves a new persistent type to the database.
        /// </summary>
        /// <param name="entity">
        /// The instance that contains the state that is to be saved.
        /// </param>
	    T Save(T entity);

        /// <summary>
        /// Removes a persistent type from the db.
        /// </summary>
        /// <param name="entity">
        /// The instance that should be removed from the database.
        /// </param>
        bool Delete(T entity);

        /// <summary>
        /// Counts every persisted instance of T without loading them.
        /// </summary>
        int CountAll();

        /// <summary>
        /// Builds an in-memory comparison for List.Sort on a single property, with orderDirection
        /// choosing the direction.
        /// </summary>
        Comparison<T> GetComparer(string propertyName, string orderDirection);

        /// <summary>
        /// Multi-key comparison, where each entry is a property and its direction, in the same form
        /// as ListSorted.
        /// </summary>
        Comparison<T> GetComparer(Dictionary<string, string> sortFields);
    }
}
