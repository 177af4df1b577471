using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.util;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;

namespace integradbaccess.Core {
    /// <summary>
    /// Representa una implementación genérica de la interfaz <see cref="IGenericDao{T,IdT}"/>.
    /// </summary>
    /// <typeparam name="T">Clase de la entidad del Dao.</typeparam>
    /// <typeparam name="IdT">Tipo del id de la entidad del Dao.</typeparam>
    public abstract class GenericDao<T, IdT> : IGenericDao<T, IdT> { 
       
        #region Constants

        /// <summary>
        /// Sort direction tokens. Comparisons are exact and case-sensitive, so any value other than
        /// "ASC" sorts descending.
        /// </summary>
        public const String SORT_ASC = "ASC";
        public const String SORT_DESC = "DESC";

        /// <summary>
        /// Plain integers, not NHibernate FetchMode values.
        /// </summary>
        public const int FETCH_EAGER = 2;
        public const int FETCH_LAZY = 1;
        #endregion

        /// <summary>
        /// Obtiene un objeto de clase T con su propedad ID igual a id pasado como parámetro.
        /// </summary>
        /// <param name="id">Id del objeto que se desea obtener de la DB.</param>
        /// <returns>Objeto de clase T persistido en la DB.
        /// Si no existe ningún objeto en la DB con el Id pasado,
        /// o hay algún error durante la consúlta, se retorna null.
        /// </returns>
        public T Load(IdT id) {
            try {
                // Get returns null for an id that is not found, so a missing row gives default(T)
                // without logging.
                return (T)this.NHibernateSession.Get(persistentType, id, LockMode.Read);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }

        /// <summary>
        /// Session.Load may return an uninitialised proxy without checking the row. A missing id
        /// can then fail later on first access, outside this try.
        /// </summary>
        public T Load(IdT id, LockMode lockMode) {
            try {
                // The caught exceptions only cover failures raised during the call itself.
                return (T)this.NHibernateSession.Load(persistentType, id, lockMode);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }


        /// <summary>
        /// Obtiene un objeto de clase T (aquella que implemente <see cref="IGenericDao{T, IdT}"/>) 
        /// con las propiedades distintas de null igual a propertyValue pasadas como parámetro.
        /// </summary>
        /// <param name="exampleInstance">Un objeto de clase T que actúa como ejemplo de posible
        /// instancia a buscar en la DB </param>
        /// <param name="propertiesToExclude">Nombre de las propiedades del objeto exampleInstance que serán
        /// excluidas de la consulta</param>
        /// <returns>Objeto de clase T persistido en la DB.
        /// Si no existe ningún objeto que cumpla con el ejemplo establecido por exampleInstance,
        /// o hay algún error durante la consulta, o ésta retornó mas de un elemento, se retorna null.
        /// </returns>
        public T Load(T exampleInstance, params string[] propertiesToExclude) {
            try {
                List<T> list = this.List(exampleInstance, propertiesToExclude);
                // Exactly one match is required; zero or several matches give default(T), and only
                // the multiple-match case is logged.
                if (list.Count == 1) {
                    return list[0];
                }
                else {
                    if (list.Count > 0)
                        Log.Write("Load con ejemplo de " + typeof(T).Name + " devolvió varios objetos no únicos. list.Count=" + list.Count, Log.ERROR);
                    return default(T);
                }
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }

        /// <summary>
        /// Obtiene un objeto de la clase T (aquella que implemente <see cref="IGenericDao{T, IdT}"/>)
        /// con las propiedades igual a la pasadas en el diccionario como parámetro.
        /// </summary>
        /// <param name="dict">Referencia del diccionario que contiene las condiciones de la consulta. Por cada propiedad que quiera consultarse,
        /// la misma debe estar en el key del diccionario, y, en el valor el valor a comparar con la propiedad en la DB. Toda comparación es por igualdad. Además debe haber 
        /// sólo un elemento en el diccionario cuya propiedad cumpla con los requisitos de la comparación.
        /// </param> 
        /// <returns>Objeto de clase T persistido en la DB.
        /// Si ningún objeto cumple con las condiciones de la consulta o hay algún tipo de error en la consulta devuelve null.
        /// </returns>
        public T Load(Dictionary<String, Object> dict) {
            try {
                ICriteria criteria = this.NHibernateSession.CreateCriteria(persistentType);
                // A null value becomes IS NULL, because Eq with null would never match. An empty
                // dictionary adds no filter and matches every row.
                foreach (String key in dict.Keys) {
                    if (dict[key] == null) {
                        criteria.Add(Restrictions.IsNull(key));
                    } else {
                        criteria.Add(Restrictions.Eq(key, dict[key]));
                    }
                }
                List<T> list = new List<T>();
                // criteria.List<T>() returns IList<T>. If the result is not a List<T>, the cast
                // gives null, list.Count throws, and the catch returns default(T).
                list = criteria.List<T>() as List<T>;

                if (list.Count == 1)
                    return list[0];
                if (list.Count > 0) {
                    Log.Write("Load con diccionario de " + typeof(T).Name + " devolvió varios objetos no únicos. list.Count=" + list.Count, Log.ERROR);
                    return default(T);
                }
                return default(T);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }

        /// <summary>
        /// Devuelve todos los objetos persistidos de clase T. Para ello, el objeto <paramref name="T"/> 
        /// debe implementar la interfaz <see cref="IGenericDao{T, IdT}"/>.
        /// </summary>
        /// <returns>Lista de todos los objetos de clase T persistidos en la Base de Datos. 
        /// En caso de que no haya objetos de clase T persistidos, o ocurra algún error en la consulta a la base
        /// de datos, devuelve una lista vacía.</returns>
        public List<T> List() {
            try {
                return ListByCriteria();
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }

        /// <summary>
        /// Obtiene todos los objetos del mismo tipo igual al la instancia exampleInstance pasada como parámetro.
        /// </summary>
        /// <param name="exampleInstance">Instancia de Ejemplo para realizar lac onsulta.</param>
        /// <param name="propertiesToExclude">Propiedades que no serán tenidas en cuenta en la consúlta.</param>
        /// <returns>Lista de objetos que concuerdan con la instancia de ejemplo. En caso de no haber ninguno se devuelta una lista vacía.</returns>
        public List<T> List(T exampleInstance, params string[] propertiesToExclude) {
            try {
                ICriteria criteria = this.NHibernateSession.CreateCriteria(persistentType);

                // Example ignores null properties by default, so only set properties filter the
                // query; the id is not part of an Example.
                Example example = Example.Create(exampleInstance);

                foreach (string propertyToExclude in propertiesToExclude) {
                    example.ExcludeProperty(propertyToExclude);
                }

                criteria.Add(example);
                // Same 'as List<T>' cast as above. A null return here is not caught and reaches
                // the caller.
                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }

        /// <summary>
        /// Obtiene todos los objetos cuyas propiedades son iguales a los valores del diccionario pasado como parámetro.
        /// </summary>
        /// <param name="dict">Diccionario con el nombre de cada propiedad y el valor a comparar (null compara con nulo).</param>
        /// <returns>Lista de objetos que concuerdan con las condiciones. En caso de no haber ninguno se devuelta una lista vacía.</returns>
        public List<T> ListByProperties(Dictionary<String, Object> dict) {
            try {
                ICriteria criteria = this.NHibernateSession.CreateCriteria(persistentType);
                
                foreach (String key in dict.Keys) {
                    if (dict[key] == null) {
                        criteria.Add(Restrictions.IsNull(key));
                    } else {
                        criteria.Add(Restrictions.Eq(key, dict[key]));
                    }
                }

                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }

        /// <summary>
        /// Obtiene todos los objetos cuyas propiedades son iguales a los valores del diccionario pasado como parámetro.
        /// </summary>
        /// <param name="dict">Diccionario con el nombre de cada propiedad y el valor a comparar (null compara con nulo).</param>
        /// <param name="fetchModes">Modos de carga a aplicar, por nombre de asociación.</param>
        /// <returns>Lista de objetos que concuerdan con las condiciones. En caso de no haber ninguno se devuelta una lista vacía.</returns>
        public List<T> ListByProperties(Dictionary<String, Object> dict, IDictionary fetchModes) {
            try {
                ICriteria criteria = this.NHibernateSession.CreateCriteria(persistentType);

                foreach (String key in dict.Keys) {
                    if (dict[key] == null) {
                        criteria.Add(Restrictions.IsNull(key));
                    } else {
                        criteria.Add(Restrictions.Eq(key, dict[key]));
                    }
                }

                // Keys are association paths; values must be FetchMode, or the cast throws and an
                // empty list is returned.
                foreach (Object key in fetchModes.Keys) {
                    criteria.SetFetchMode(key.ToString(), (FetchMode)fetchModes[key]);
                }

                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }
        /// <summary>
        /// Obtiene un listado de objetos que concuerden con los parámetros criteria.
        /// </summary>
        /// <param name="criterion">Lista de parámetros de la consulta.</param>
        /// <returns>Listado con los objetos en la DB que concuerden con los parámetros criteria pasados. En caso de no haber ninguno,
        /// o hay algún error en la consulta, devuelve la lista vacía.</returns>
        protected List<T> ListByCriteria(params ICriterion[] criterion) {
            try {
                ICriteria criteria = this.NHibernateSession.CreateCriteria(persistentType);
                // No criteria means no filter: every row of T is returned.
                foreach (ICriterion crit in criterion) {
                    criteria.Add(crit);
                }

                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }

        /// <summary>
        /// Obtiene un listado de objetos que concuerden con los parámetros criteria.
        /// </summary>
        /// <param name="fetchModes">Modos de carga a aplicar, por nombre de asociación.</param>
        /// <param name="criterion">Lista de parámetros de la consulta.</param>
        /// <returns>Listado con los objetos en la DB que concuerden con los parámetros criteria pasados. En caso de no haber ninguno,
        /// o hay algún error en la consulta, devuelve la lista vacía.</returns>
        protected List<T> ListByCriteria(IDictionary fetchModes, params ICriterion[] criterion) {
            try {
                ICriteria criteria = this.NHibernateSession.CreateCriteria(persistentType);

                foreach (ICriterion crit in criterion) {
                    criteria.Add(crit);
                }

                foreach (Object key in fetchModes.Keys) {
                    criteria.SetFetchMode(key.ToString(), (FetchMode)fetchModes[key]);
                }

                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }

        /// <summary>
        /// Obtiene todos los Objetos persitidos de clase T y los ordena de manera
        /// ascendente o descendente acorde a las propiedades especificadas.
        /// </summary>
        /// <param name="isAscending">En caso de que sea true se ordena ascendentemente,
        /// en caso contrario se ordena descendentemente.</param>
        /// <param name="propertiesToSort">Lista de nombres ordenados de las propiedades
        /// por las que se va a ordenar.
        /// Por ejemplo: GetAll(true, "Nombre", "Apeliido"), retorna List&lt;T&gt; de
        /// T ordenados ascendentemente, primero por Nombre, luego por Apellido.
        /// </param>
        /// <returns>Lista de objetos de clase T ordenados de acuerdo a lo especificado.
        /// </returns>
        public List<T> ListSorted(Boolean isAscending, params string[] propertiesToSort) {
            try {
                ICriteria criteria = NHibernateSession.CreateCriteria(persistentType);
                // Order of the property names sets sort priority; all use the same direction.
                foreach (string propertyToSort in propertiesToSort) {
                    if (isAscending)
                        criteria.AddOrder(Order.Asc(propertyToSort));
                    else
                        criteria.AddOrder(Order.Desc(propertyToSort));
                }
                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }



        /// <summary>
        /// Obtiene todos los Objetos persitidos de clase T y los ordena de manera
        /// ascendente o descendente acorde a las propiedades especificadas.
        /// </summary>
        /// <param name="sortFields">Diccionario de prioridades de los campos de la lista. En el key, la propiedad por
        /// la que se quiera ordenar y en el value el tipo de ordenamiento con el formato deseado. Ejemplo:
        /// En la propiedad Apellido, el orden será ascendente.
        /// (sortFields.Add("DeliveryMail.Sender.PersonalData.FirstName", AbstractDao.SORT_ASC);</param>
        /// <returns>Lista de objetos de clase T ordenados de acuerdo a lo especificado.
        /// </returns>
        public List<T> ListSorted(Dictionary<String, String> sortFields) {
            try {
                ICriteria criteria = NHibernateSession.CreateCriteria(persistentType);
                // Dictionary enumeration order is the insertion order only in practice, not by
                // contract. Priority follows that enumeration.
                foreach (String key in sortFields.Keys) {
                    if (sortFields[key] == SORT_ASC)
                        criteria.AddOrder(Order.Asc(key));
                    else
                        criteria.AddOrder(Order.Desc(key));
                }
                return (criteria.List<T>() as List<T>);
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return (new List<T>());
            }
        }



        /// <summary>
        /// Comprueba si la entidad de ID id existe en la BD.
        /// </summary>
        /// <param name="id">ID de la entidad a comprobar.</param>
        /// <returns>True si existe, False en caso contrario.</returns>
        public Boolean Exist(IdT id) {
            try {
                // Get returns null when no row matches. A value type T would throw here and give
                // false.
                T entities = (T)this.NHibernateSession.Get(typeof(T), id);

                if (entities != null)
                    return true;
                else
                    return false;
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Inserta la entidad pasada como parámetro en la BD, si la entidad ya existe, hay error.
        /// Se utiliza para garantizar que se inserto una nueva fila y no otra se actualizó.
        /// </summary>
        /// <param name="entity">Entidad a insertar en la BD.</param>
        /// <returns>Retorna la entidad con el id correspondiente.</returns>
        public T Insert(T entity) {
            try {
                // Save assigns the id from the mapping's generator. Changes reach the database at
                // flush or commit, so constraint errors may only surface then, outside this catch.
                this.NHibernateSession.Save(entity);
                return entity;
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }

        /// <summary>
        /// Actualiza la entidad pasada como parámetro en la BD, 
        /// previamente debe de haber sido cargada de la BD.
        /// </summary>
        /// <param name="entity">
        /// Entidad a actualizar (debe haber sido previamente 
        /// cargada en esta sesión).
        /// </param>
        /// <returns>La entidad actualizada.</returns>
        public T Update(T entity) {
            try {
                // Attaches a detached entity. An instance with the same id already in the session
                // throws and gives default(T).
                NHibernateSession.Update(entity);
                return entity;
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }

        /// <summary>
        /// Guarda una entidad nueva insertándolo, o actualizando la entidad existente.
        /// </summary>
        /// <param name="entity">Entidad a guardar.</param>
        /// <returns>Retorna la entidad pasada como parámetro</returns>
        public T Save(T entity) {
            try {
                // NHibernate picks insert or update from the id or version unsaved-value.
                NHibernateSession.SaveOrUpdate(entity);
                return entity;
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return default(T);
            }
        }

        /// <summary>
        /// Elimina la entidad pasada como paramétro de la BD.
        /// La entidad debe existir (haber sido previamente cargada) en esta sesión
        /// de NHibernate.
        /// </summary>
        /// <param name="entity">Entidad a eliminar.</param>
        /// <returns>True si pudo ser eliminada, false en caso contrario.</returns>
        public Boolean Delete(T entity) {
            try {
                // true means only that the delete was scheduled; the SQL runs at flush.
                NHibernateSession.Delete(entity);
                return true;
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Devuelve el número de entidades de la clase.
        /// </summary>
        /// <returns>Número total de elementos de la clase T 
        /// persistidos en la BD.
        /// En caso de error devuelve -1.
        /// </returns>
        public int CountAll() {
            try {
                ICriteria criteria = NHibernateSession.CreateCriteria(persistentType);
                criteria.SetProjection(Projections.RowCount());
                // RowCount projects an int, so the unbox to int holds.
                return (int)criteria.UniqueResult();
            } catch (Exception e) {
                Log.Write(e.ToString(), Log.ERROR);
                return -1;
            }
        }

        /// <summary>
        /// Crea un comparador que ordena por una propiedad.
        /// </summary>
        /// <param name="propertyName">Nombre de la propiedad por la cual ordenar.</param>
        /// <param name="orderDirection">Dirección del ordenamiento (<link>SORT_ASC</link> |
        /// <link>SORT_DESC</link>).</param>
        /// <returns>Objeto <see cref="Comparison"/> que le puede ser pasado al método
        /// <see cref="List.Sort()"/></returns>
        public Comparison<T> GetComparer(string propertyName, string orderDirection) {
            // Anything other than exactly "ASC" is treated as descending.
            int orderMultiplier = (orderDirection == SORT_ASC) ? +1 : -1;
            return delegate(T o1, T o2) {
                // Looked up for every comparison, but the cache makes repeat lookups a hash hit.
                PropertyValueDelegate<T> getter = GetPropertyValueDelegate<T>(propertyName);
                object obj1 = getter(o1);
                object obj2 = getter(o2);
                if (obj1 == null && obj2 == null) return 0;
                // Nulls sort first when ascending, last when descending. A non-null obj1 with a
                // null obj2 goes to CompareTo, where IComparable treats null as smaller.
                if (obj1 == null) return -1 * orderMultiplier;
                if (!(obj1 is IComparable))
                    return orderMultiplier * obj1.GetHashCode().CompareTo(obj2.GetHashCode());
                IComparable comparable = (IComparable)obj1;
                return orderMultiplier * comparable.CompareTo(obj2);
            };
        }

        /// <summary>
        /// Crea un comparador que ordena por varias propiedades.
        /// </summary>
        /// <param name="sortFields">Diccionario de prioridades de los campos de la lista. En el key, la propiedad por
        /// la que se quiera ordenar y en el value el tipo de ordenamiento con el formato deseado. Ejemplo:
        /// En la propiedad Apellido, el orden será ascendente.
        /// (sortFields.Add("DeliveryMail.Sender.PersonalData.FirstName", AbstractDao.SORT_ASC);</param>
        /// <returns>Objeto <see cref="Comparison"/> que le puede ser pasado al método
        /// <see cref="List.Sort()"/></returns>
        public Comparison<T> GetComparer(Dictionary<String, String> sortFields) {
            return delegate(T o1, T o2) {
                // Fields are tried in dictionary order. A field where both values are null ties
                // and moves on to the next key.
                int orden = 0;
                int orderMultiplier;
                PropertyValueDelegate<T> getter;
                object obj1, obj2;
                foreach (String key in sortFields.Keys) {
                    orderMultiplier = (sortFields[key] == SORT_ASC) ? +1 : -1;
                    getter = GetPropertyValueDelegate<T>(key);
                    obj1 = getter(o1);
                    obj2 = getter(o2);
                    // A non-zero result stops the loop; equal values move on to the next key.
                    if (obj1 == null && obj2 == null) orden = 0;
                    else if (obj1 == null) orden = -1 * orderMultiplier;
                    else if (!(obj1 is IComparable))
                        orden = orderMultiplier * obj1.GetHashCode().CompareTo(obj2.GetHashCode());
                    else {
                        IComparable comparable = (IComparable)obj1;
                        orden = orderMultiplier * comparable.CompareTo(obj2);
                    }
                    if (orden != 0)
                        break;
                }
                return orden;
            };
        }


        #region Delegados de propiedades

        private delegate object PropertyValueDelegate<TObj>(TObj obj);

        /// <summary>
        /// Cache keyed by property name only, not by type, and shared across every T, because
        /// static fields in a generic class are per closed type but this key ignores TObj. Access
        /// from several threads is not locked.
        /// </summary>
        private static Hashtable StoredDelegatesHashTable = new Hashtable();

        private static PropertyValueDelegate<TObj> CreatePropertyValueDelegate<TObj>(string propertyName) {
            // Finds only public instance getters declared on or inherited by TObj. Nested paths
            // like "A.B" are followed one property type at a time.
            string[] propertyPath = propertyName.Split('.');
            MethodInfo propertyGetMethod = typeof(TObj).GetMethod("get_" + propertyPath[0]);
            // A missing getter is only logged; the EmitCall below then throws.
            if (propertyGetMethod == null) Log.Write("Error en reflection. No se encuentra la propiedad del get", Log.ERROR);
            // Emitting IL avoids a reflection Invoke on every comparison. The delegate takes TObj
            // and returns object.
            DynamicMethod method = new DynamicMethod(
                "Get" + propertyName + "PropertyValue",
                typeof(object),
                new Type[] { typeof(TObj) },
                typeof(TObj).Module
                );
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.EmitCall(OpCodes.Callvirt, propertyGetMethod, null);
            for (int i = 1; i < propertyPath.Length; i++) {
                propertyGetMethod = propertyGetMethod.ReturnType.GetMethod("get_" + propertyPath[i]);
                if (propertyGetMethod == null) Log.Write("Error en reflection. No se encuentra la propiedad del get", Log.ERROR);
                il.EmitCall(OpCodes.Callvirt, propertyGetMethod, null);
            }
            // Value-type results must be boxed to fit the object return type.
            if (propertyGetMethod.ReturnType.IsValueType) {
                il.Emit(OpCodes.Box, propertyGetMethod.ReturnType);
            }
            il.Emit(OpCodes.Ret);
            return (PropertyValueDelegate<TObj>)method.CreateDelegate(typeof(PropertyValueDelegate<TObj>));
        }

        private static PropertyValueDelegate<TObj> GetPropertyValueDelegate<TObj>(string propertyName) {
            object delegateAsObj = StoredDelegatesHashTable[propertyName];
            if (delegateAsObj == null) {
                delegateAsObj = CreatePropertyValueDelegate<TObj>(propertyName);
                StoredDelegatesHashTable[propertyName] = delegateAsObj;
            }
            return (PropertyValueDelegate<TObj>)delegateAsObj;
        }
		#endregion

        #region Fields
		protected NHibernate.ISession NHibernateSession {
			get {
				// A new BurrowFramework on every access. Burrow hands back the current
				// conversation's session, so all calls within one conversation share it.
				return (new BurrowFramework()).GetSession();
			}
		}

		/// <summary>
		/// Cached type used for CreateCriteria and Get; always typeof(T).
		/// </summary>
		private Type persistentType = typeof(T);

		#endregion
	}
}
