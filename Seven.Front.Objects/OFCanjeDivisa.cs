/*
 * Holds nine values (identifiers, three strings and two float amounts) as a plain object with no
 * logic. Every property maps one to one onto a private field, and the nine-argument constructor
 * assigns all of them through the properties, so whatever is passed is stored unchecked.
 */
namespace Seven.Front.Objects
{
    public class OFCanjeDivisa
    {

        private int _id_face;
        private string _habitacion;
        private string _huesped;
        private string _pasaporte;
        /// <summary>
        /// The two int fields with the id_mone prefix are stored separately, and nothing stops them
        /// from holding the same value.
        /// </summary>
        private int _id_mone_ori;
        private int _id_mone_des;
        /// <summary>
        /// importe and comision are float, so a value like 1234567.89 reads back as 1234567.875;
        /// comision is not derived from importe here.
        /// </summary>
        private float _importe;
        private float _comision;
        private int _id_oper;

        public OFCanjeDivisa()
        {
        }

        /// <summary>
        /// habitacion, huesped and pasaporte are consecutive string parameters, so passing them in
        /// the wrong order still compiles.
        /// </summary>
        public OFCanjeDivisa(int id_face, string habitacion, string huesped, string pasaporte, int id_mone_ori,
                             int id_mone_des, float importe, float comision, int id_oper)
        {
            this.id_face = id_face;
            this.habitacion = habitacion;
            this.huesped = huesped;
            this.pasaporte = pasaporte;
            this.id_mone_ori = id_mone_ori;
            this.id_mone_des = id_mone_des;
            this.importe = importe;
            this.comision = comision;
            this.id_oper = id_oper;

        }

        public int id_face
        {
            get { return _id_face; }
            set { _id_face = value; }
        }
        public string habitacion
        {
            get { return _habitacion; }
            set { _habitacion = value; }
        }
        public string huesped
        {
            get { return _huesped; }
            set { _huesped = value; }
        }
        public string pasaporte
        {
            get { return _pasaporte; }
            set { _pasaporte = value; }
        }
        public int id_mone_ori
        {
            get { return _id_mone_ori; }
            set { _id_mone_ori = value; }
        }
        public int id_mone_des
        {
            get { return _id_mone_des; }
            set { _id_mone_des = value; }
        }
        public float importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
        public float comision
        {
            get { return _comision; }
            set { _comision = value; }
        }
        public int id_oper
        {
            get { return _id_oper; }
            set { _id_oper = value; }
        }

    }
}
