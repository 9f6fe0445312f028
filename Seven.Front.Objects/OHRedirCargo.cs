/*
 * Carries three integer identifiers and a flag as a mutable record. It is built empty, or through
 * a four-argument constructor that sets each property in declaration order. Nothing is validated,
 * and unset values read 0 and false.
 */
namespace Seven.Front.Objects
{
    public class OHRedirCargo
    {
        #region Privates
        private int _id_face;
        private int _id_pre0;
        private int _id_fact;
        private bool _eliminado;
        #endregion


        public OHRedirCargo()
        {
        }

        /// <summary>
        /// The three int arguments are positional, so id_face, id_pre0 and id_fact can be swapped
        /// without a compile error.
        /// </summary>
        public OHRedirCargo(
              int id_face
            , int id_pre0
            , int id_fact
            , bool eliminado
            )
        {
            this.id_face = id_face;
            this.id_pre0 = id_pre0;
            this.id_fact = id_fact;
            this.eliminado = eliminado;
        }

        public int id_face
        {
            get { return _id_face; }
            set { _id_face = value; }
        }
        public int id_pre0
        {
            get { return _id_pre0; }
            set { _id_pre0 = value; }
        }
        public int id_fact
        {
            get { return _id_fact; }
            set { _id_fact = value; }
        }
        public bool eliminado
        {
            get { return _eliminado; }
            set { _eliminado = value; }
        }

    }
}
