/*
 * Holds two settings as plain mutable properties: a bool beside two ints, and a bool beside a
 * string. No member reads another, so setters may be called in any order, and the class puts no
 * rule on the values.
 */
namespace Seven.Front.Objects
{
    public class HISTFolioExterno
    {
        /// <summary>
        /// Each bool sits beside the value fields after it, but nothing links them, so turning a
        /// flag off leaves the value set.
        /// </summary>
        bool _Fil_id_tarj;
        int _vFil_id_tarj;
        int _vFil_id_tarj2;
        bool _Fil_nombre;
        string _vFil_nombre;

        public HISTFolioExterno() { }

        /// <summary>
        /// vFil_id_tarj and vFil_id_tarj2 share a type, so passing 9, 5 instead of 5, 9 compiles
        /// and is stored as given.
        /// </summary>
        public HISTFolioExterno(bool Fil_id_tarj, int vFil_id_tarj, int vFil_id_tarj2, bool Fil_nombre, string vFil_nombre)
        {
            this.Fil_id_tarj = Fil_id_tarj;
            this.vFil_id_tarj = vFil_id_tarj;
            this.vFil_id_tarj2 = vFil_id_tarj2;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
        }

        public bool Fil_id_tarj
        {
            get
            {
                return _Fil_id_tarj;
            }
            set
            {
                _Fil_id_tarj = value;
            }
        }
        public int vFil_id_tarj
        {
            get
            {
                return _vFil_id_tarj;
            }
            set
            {
                _vFil_id_tarj = value;
            }
        }

        public int vFil_id_tarj2
        {
            get
            {
                return _vFil_id_tarj2;
            }
            set
            {
                _vFil_id_tarj2 = value;
            }
        }

        public bool Fil_nombre
        {
            get
            {
                return _Fil_nombre;
            }
            set
            {
                _Fil_nombre = value;
            }
        }
        public string vFil_nombre
        {
            get
            {
                return _vFil_nombre;
            }
            set
            {
                _vFil_nombre = value;
            }
        }


    }
}
