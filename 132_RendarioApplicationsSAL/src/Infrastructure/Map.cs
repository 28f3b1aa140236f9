/*
 * Two-way map that keeps a forward dictionary from T1 to T2 and a reverse one from T2 to T1, so
 * both sides act as unique keys.
 */
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.Infrastructure
{
    // T1 is keyname for FrontEnd, T2 is the KeyName for BackEnd conversion
    public class Map<T1, T2> : IEnumerable
    {

        public Map()
        {
            // The field initializers below run before this body, so both dictionaries exist when
            // the indexers wrap them.
            Forward = new Indexer<T1, T2>(forward);
            Reverse = new Indexer<T2, T1>(reverse);
        }

        public void Add(T1 t1, T2 t2)
        {
            // Dictionary.Add throws ArgumentException when either value is already present on its
            // side.
            forward.Add(t1, t2);
            reverse.Add(t2, t1);
        }


        public bool Contains(T1 t1)
        {
            return forward.ContainsKey(t1);
        }

        /// <summary>
        /// If T1 and T2 are the same type, a call to Contains cannot pick between the two overloads
        /// and does not compile.
        /// </summary>
        public bool Contains(T2 t2)
        {
            return reverse.ContainsKey(t2);
        }




        public Indexer<T1, T2> Forward { get; private set; }
        public Indexer<T2, T1> Reverse { get; private set; }



        public IEnumerator GetEnumerator()
        {
            // Enumerates the forward entries as boxed KeyValuePair<T1, T2> items.
            return forward.GetEnumerator();
        }

        public class Indexer<T3, T4>
        {
            private readonly Dictionary<T3, T4> dictionary;

            public Indexer(Dictionary<T3, T4> dictionary)
            {
                this.dictionary = dictionary;
            }

            public T4 this[T3 index]
            {
                get { return dictionary[index]; }
                // Writes only to its own dictionary, so a value set through Forward is not
                // reflected in Reverse.
                set { dictionary[index] = value; }
            }
        }





        private readonly Dictionary<T1, T2> forward = new Dictionary<T1, T2>();

        private readonly Dictionary<T2, T1> reverse = new Dictionary<T2, T1>();

    }
}
