/*
 * Stores three ints, id_oper, id_habi and estado, and one bool, limpia, with no behaviour beyond
 * plain get and set.
 */
namespace Seven.Front.Objects
{
    public class Discrepancia
    {
        private int _id_oper;
        private int _id_habi;
        private int _estado;
        private bool _limpia;

        /// <summary>
        /// All three ints start at 0 and limpia at false.
        /// </summary>
        public Discrepancia()
        {
        }

        public Discrepancia(int id_oper, int id_habi, int estado, bool limpia)
        {
            this.id_oper = id_oper;
            this.id_habi = id_habi;
            this.estado = estado;
            this.limpia = limpia;
        }

        public int id_oper
        {
            set { _id_oper = value; }
            get { return _id_oper; }
        }

        public int id_habi
        {
            set { _id_habi = value; }
            get { return _id_habi; }
        }

        /// <summary>
        /// estado is a bare int, so any value, including negatives, is accepted and returned
        /// unchanged.
        /// </summary>
        public int estado
        {
            set { _estado = value; }
            get { return _estado; }
        }

        public bool limpia
        {
            set { _limpia = value; }
            get { return _limpia; }
        }

    }
}
