/*
 * Carries the search criteria for reservations as plain data, with no filtering logic of its own.
 * Most criteria come as a pair: a bool flag named Fil_X and a value named vFil_X. Each of the four
 * date criteria adds an int _modo and a second date, and the status part is one flag plus seven
 * separate bools. A caller fills it either with the empty constructor and the property setters, or
 * with the long positional constructor, and reads each value back through the matching getter. No
 * member reads another, so setter order never matters and nothing is validated or cleared.
 */
using System;

namespace Seven.Front.Objects
{
    /// <summary>
    /// Each flag is independent of its value. Setting vFil_id_cont to 12 while Fil_id_cont stays
    /// false still stores 12, and turning a flag off later does not reset its value, so any code
    /// reading this object must test the flag before it trusts the value.
    /// </summary>
    public class ReservaFiltro
    {
        #region ReservaFiltro
        /// <summary>
        /// Leaves every field at its language default: all flags and the seven status bools false,
        /// every int and short 0, every string null and every DateTime at DateTime.MinValue, so a
        /// freshly built filter has no criterion switched on.
        /// </summary>
        public ReservaFiltro()
        {

        }

        /// <summary>
        /// Takes every criterion by position, in an order that differs in places from the property
        /// order below; for example, nro_reserva comes before prepago here. Long runs of
        /// neighbouring bool and int parameters mean that swapping two arguments of the same type
        /// still compiles, so named arguments are the surest way to call it.
        /// </summary>
        public ReservaFiltro(bool Fil_id_cont, int vFil_id_cont, bool Fil_id_agen, int vFil_id_agen, bool Fil_id_merc, int vFil_id_merc,
                             bool Fil_nombre, string vFil_nombre, bool Fil_nomb_reserv, string vFil_nomb_reserv, bool Fil_fecha_ent,
                             int Fil_fecha_ent_modo, DateTime vFil_fecha_ent, DateTime vFil_fecha_ent2,  bool Fil_fecha_sal,
                             int Fil_fecha_sal_modo, DateTime vFil_fecha_sal, DateTime vFil_fecha_sal2, bool Fil_estancia, DateTime vFil_estancia,
                             bool Fil_fecha_reserv, int Fil_fecha_reserv_modo, DateTime vFil_fecha_reserv, DateTime vFil_fecha_reserv2,
                             bool Fil_fecha_anulada, int Fil_fecha_anulada_modo, DateTime vFil_fecha_anulada, DateTime vFil_fecha_anulada2,
                             bool Fil_id_thab, int vFil_id_thab, bool Fil_id_uhab, int vFil_id_uhab, bool Fil_id_naci, int vFil_id_naci,
                             bool Fil_id_ralo, int vFil_id_ralo, bool Fil_id_vuelent, short vFil_id_vuelent, bool Fil_id_vuelsal, short vFil_id_vuelsal,
                             bool Fil_vip, bool vFil_vip, bool Fil_referencia, string vFil_referencia, bool Fil_cardex, string vFil_cardex,
                             bool Fil_cant_hab, int vFil_cant_hab, bool Fil_id_venta, int vFil_id_venta, bool Fil_id_oper, int vFil_id_oper,
                             bool Fil_id_origen, int vFil_id_origen, bool Fil_nro_reserva, int vFil_nro_reserva, bool Fil_prepago, int vFil_prepago,
                             bool Fil_estado, bool solicitadas, bool confirmadas, bool espera, bool anuladas, bool checkin, bool rooming, bool traslado)
        {

            // Each argument goes through its property setter, which stores it unchanged; the
            // assignment order has no effect because no setter depends on another field.
            this.Fil_id_cont = Fil_id_cont;
            this.vFil_id_cont = vFil_id_cont;
            this.Fil_id_agen = Fil_id_agen;
            this.vFil_id_agen = vFil_id_agen;
            this.Fil_id_merc = Fil_id_merc;
            this.vFil_id_merc = vFil_id_merc;
            this.Fil_nombre = Fil_nombre;
            this.vFil_nombre = vFil_nombre;
            this.Fil_nomb_reserv = Fil_nomb_reserv;
            this.vFil_nomb_reserv = vFil_nomb_reserv;
            // The entry-date criterion is four values: the flag, an int mode and two dates. The
            // class stores the mode as given and never compares the two dates, so a second date
            // earlier than the first is kept as it is.
            this.Fil_fecha_ent = Fil_fecha_ent;
            this.Fil_fecha_ent_modo = Fil_fecha_ent_modo;
            this.vFil_fecha_ent = vFil_fecha_ent;
            this.vFil_fecha_ent2 = vFil_fecha_ent2;
            this.Fil_fecha_sal = Fil_fecha_sal;
            this.Fil_fecha_sal_modo = Fil_fecha_sal_modo;
            this.vFil_fecha_sal = vFil_fecha_sal;
            this.vFil_fecha_sal2 = vFil_fecha_sal2;
            // Unlike the other date criteria, the estancia criterion has a single date and no
            // mode.
            this.Fil_estancia = Fil_estancia;
            this.vFil_estancia = vFil_estancia;
            this.Fil_fecha_reserv = Fil_fecha_reserv;
            this.Fil_fecha_reserv_modo = Fil_fecha_reserv_modo;
            this.vFil_fecha_reserv = vFil_fecha_reserv;
            this.vFil_fecha_reserv2 = vFil_fecha_reserv2;
            this.Fil_fecha_anulada = Fil_fecha_anulada;
            this.Fil_fecha_anulada_modo = Fil_fecha_anulada_modo;
            this.vFil_fecha_anulada = vFil_fecha_anulada;
            this.vFil_fecha_anulada2 = vFil_fecha_anulada2;
            //--
            this.Fil_id_thab = Fil_id_thab;
            this.vFil_id_thab = vFil_id_thab;
            this.Fil_id_uhab = Fil_id_uhab;
            this.vFil_id_uhab = vFil_id_uhab;
            //--
            this.Fil_id_naci = Fil_id_naci;
            this.vFil_id_naci = vFil_id_naci;
            //--
            this.Fil_id_ralo = Fil_id_ralo;
            this.vFil_id_ralo = vFil_id_ralo;
            //--
            this.Fil_id_vuelent = Fil_id_vuelent;
            // The two flight values are short, while the other ids are int, so an int variable
            // must be cast before it is passed; an int holding 40000 cast with (short) becomes
            // -25536 in the default unchecked context.
            this.vFil_id_vuelent = vFil_id_vuelent;
            this.Fil_id_vuelsal = Fil_id_vuelsal;
            this.vFil_id_vuelsal = vFil_id_vuelsal;
            //--
            this.Fil_vip = Fil_vip;
            // Here the value itself is a bool, so Fil_vip and vFil_vip are two bools side by side;
            // Fil_vip true with vFil_vip false is a different stored state from leaving Fil_vip
            // false.
            this.vFil_vip = vFil_vip;
            //--
            this.Fil_referencia = Fil_referencia;
            // String values are stored without trimming, length checks or null checks; a null
            // vFil_referencia is kept as null.
            this.vFil_referencia = vFil_referencia;
            this.Fil_cardex = Fil_cardex;
            this.vFil_cardex = vFil_cardex;
            //--
            this.Fil_cant_hab = Fil_cant_hab;
            this.vFil_cant_hab = vFil_cant_hab;
            this.Fil_id_venta = Fil_id_venta;
            this.vFil_id_venta = vFil_id_venta;
            this.Fil_id_oper = Fil_id_oper;
            this.vFil_id_oper = vFil_id_oper;
            this.Fil_id_origen = Fil_id_origen;
            this.vFil_id_origen = vFil_id_origen;
            //--
            this.Fil_prepago = Fil_prepago;
            // Prepago is assigned before nro_reserva although the parameter list has them the
            // other way round; only the parameter names decide which argument lands in which
            // field.
            this.vFil_prepago = vFil_prepago;
            this.Fil_nro_reserva = Fil_nro_reserva;
            this.vFil_nro_reserva = vFil_nro_reserva;
            //--
            this.Fil_estado = Fil_estado;
            // The seven status bools are stored whatever Fil_estado holds; with Fil_estado false
            // they still keep the values passed in.
            this.solicitadas = solicitadas;
            this.confirmadas = confirmadas;
            this.espera = espera;
            this.anuladas = anuladas;
            this.checkin = checkin;
            this.rooming = rooming;
            this.traslado = traslado;
           
        }

        //cont	numeric	Unchecked
        private bool _Fil_id_cont;//            char	1	0	Fil_id_cont
        /// <summary>
        /// Flag half of the cont pair; its partner vFil_id_cont keeps its own value whether this
        /// flag is true or false.
        /// </summary>
        public bool Fil_id_cont
        {
            get { return _Fil_id_cont; }
            set { this._Fil_id_cont = value; }
        }
        /// <summary>
        /// Defaults to 0 when never set, so looking at this value alone cannot tell 0 apart from
        /// "never assigned"; the Fil_id_cont flag is what marks it as meant.
        /// </summary>
        private int _vFil_id_cont;//            vFil_id_cont
        public int vFil_id_cont
        {
            get { return _vFil_id_cont; }
            set { this._vFil_id_cont = value; }
        }

        //agen	numeric	Unchecked
        private bool _Fil_id_agen; //            Fil_id_agen
        public bool Fil_id_agen
        {
            get { return _Fil_id_agen; }
            set { this._Fil_id_agen = value; }
        }
        private int _vFil_id_agen; //            vFil_id_agen
        public int vFil_id_agen
        {
            get { return _vFil_id_agen; }
            set { this._vFil_id_agen = value; }
        }

        //merc	numeric	Unchecked
        private bool _Fil_id_merc;//            Fil_id_merc
        public bool Fil_id_merc
        {
            get { return _Fil_id_merc; }
            set { this._Fil_id_merc = value; }
        }
        /// <summary>
        /// Holds 0 by default like every int value here, so a consumer has to rely on Fil_id_merc,
        /// not on 0, to know whether this id was chosen.
        /// </summary>
        private int _vFil_id_merc;//            vFil_id_merc
        public int vFil_id_merc
        {
            get { return _vFil_id_merc; }
            set { this._vFil_id_merc = value; }
        }

        //nombre	varchar(50)	Checked
        private bool _Fil_nombre;//            Fil_nombre
        public bool Fil_nombre
        {
            get { return _Fil_nombre; }
            set { this._Fil_nombre = value; }
        }
        /// <summary>
        /// Stays null until it is set, unlike the int values, which start at 0; a consumer that
        /// reads it with Fil_nombre true and no value set gets null.
        /// </summary>
        private string _vFil_nombre;//            vFil_nombre
        public string vFil_nombre
        {
            get { return _vFil_nombre; }
            set { this._vFil_nombre = value; }
        }

        //nomb_reserv	varchar(50)	Checked
        private bool _Fil_nomb_reserv;//            Fil_nomb_reserv
        public bool Fil_nomb_reserv
        {
            get { return _Fil_nomb_reserv; }
            set { this._Fil_nomb_reserv = value; }
        }
        /// <summary>
        /// Separate from vFil_nombre: each name value has its own flag, so one can be on while the
        /// other is off.
        /// </summary>
        private string _vFil_nomb_reserv;//            vFil_nomb_reserv
        public string vFil_nomb_reserv
        {
            get { return _vFil_nomb_reserv; }
            set { this._vFil_nomb_reserv = value; }
        }

        //fecha_ent	datetime	Checked
        private bool _Fil_fecha_ent;//            Fil_fecha_ent
        public bool Fil_fecha_ent
        {
            get { return _Fil_fecha_ent; }
            set { this._Fil_fecha_ent = value; }
        }
        /// <summary>
        /// Stored as a plain int with no range check; any value, negative ones included, is kept.
        /// </summary>
        private int _Fil_fecha_ent_modo;//            Fil_fecha_ent_modo
        public int Fil_fecha_ent_modo
        {
            get { return _Fil_fecha_ent_modo; }
            set { this._Fil_fecha_ent_modo = value; }
        }
        private DateTime _vFil_fecha_ent;//            vFil_fecha_ent
        public DateTime vFil_fecha_ent
        {
            get { return _vFil_fecha_ent; }
            set { this._vFil_fecha_ent = value; }
        }
        /// <summary>
        /// Second date of the entry pair. If it is left unset it stays DateTime.MinValue, which is
        /// what a consumer sees if it reads it when only the first date was given.
        /// </summary>
        private DateTime _vFil_fecha_ent2;//            vFil_fecha_ent2
        public DateTime vFil_fecha_ent2
        {
            get { return _vFil_fecha_ent2; }
            set { this._vFil_fecha_ent2 = value; }
        }

        //fecha_sal	datetime	Checked
        private bool _Fil_fecha_sal;//            Fil_fecha_sal
        public bool Fil_fecha_sal
        {
            get { return _Fil_fecha_sal; }
            set { this._Fil_fecha_sal = value; }
        }
        private int _Fil_fecha_sal_modo;//            Fil_fecha_sal_modo
        public int Fil_fecha_sal_modo
        {
            get { return _Fil_fecha_sal_modo; }
            set { this._Fil_fecha_sal_modo = value; }
        }
        private DateTime _vFil_fecha_sal;//            vFil_fecha_sal
        public DateTime vFil_fecha_sal
        {
            get { return _vFil_fecha_sal; }
            set { this._vFil_fecha_sal = value; }
        }
        private DateTime _vFil_fecha_sal2;//            vFil_fecha_sal2
        public DateTime vFil_fecha_sal2
        {
            get { return _vFil_fecha_sal2; }
            set { this._vFil_fecha_sal2 = value; }
        }

        //estancia	datetime	Checked
        private bool _Fil_estancia;//            Fil_estancia
        public bool Fil_estancia
        {
            get { return _Fil_estancia; }
            set { this._Fil_estancia = value; }
        }
        private DateTime _vFil_estancia;//            vFil_estancia
        public DateTime vFil_estancia
        {
            get { return _vFil_estancia; }
            set { this._vFil_estancia = value; }
        }

        //fecha_reserv	datetime	Checked
        private bool _Fil_fecha_reserv;//            Fil_fecha_reserv
        public bool Fil_fecha_reserv
        {
            get { return _Fil_fecha_reserv; }
            set { this._Fil_fecha_reserv = value; }
        }
        /// <summary>
        /// Same mode-and-two-dates shape as the entry date. Each of the four date criteria keeps
        /// its own mode, so setting one mode leaves the others at 0.
        /// </summary>
        private int _Fil_fecha_reserv_modo;//            Fil_fecha_reserv_modo
        public int Fil_fecha_reserv_modo
        {
            get { return _Fil_fecha_reserv_modo; }
            set { this._Fil_fecha_reserv_modo = value; }
        }
        private DateTime _vFil_fecha_reserv;//            vFil_fecha_reserv
        public DateTime vFil_fecha_reserv
        {
            get { return _vFil_fecha_reserv; }
            set { this._vFil_fecha_reserv = value; }
        }
        private DateTime _vFil_fecha_reserv2;//            vFil_fecha_reserv2
        public DateTime vFil_fecha_reserv2
        {
            get { return _vFil_fecha_reserv2; }
            set { this._vFil_fecha_reserv2 = value; }
        }

        //fecha_anulada	datetime	Checked
        private bool _Fil_fecha_anulada;//            Fil_fecha_anulada
        public bool Fil_fecha_anulada
        {
            get { return _Fil_fecha_anulada; }
            set { this._Fil_fecha_anulada = value; }
        }
        private int _Fil_fecha_anulada_modo;//            Fil_fecha_anulada_modo
        public int Fil_fecha_anulada_modo
        {
            get { return _Fil_fecha_anulada_modo; }
            set { this._Fil_fecha_anulada_modo = value; }
        }
        /// <summary>
        /// Second date of the anulada criterion; like the other second dates, it is stored even
        /// when it falls before vFil_fecha_anulada.
        /// </summary>
        private DateTime _vFil_fecha_anulada;//            vFil_fecha_anulada
        public DateTime vFil_fecha_anulada
        {
            get { return _vFil_fecha_anulada; }
            set { this._vFil_fecha_anulada = value; }
        }
        private DateTime _vFil_fecha_anulada2;//            vFil_fecha_anulada2
        public DateTime vFil_fecha_anulada2
        {
            get { return _vFil_fecha_anulada2; }
            set { this._vFil_fecha_anulada2 = value; }
        }

        //Habitacion
        //thab	numeric	Unchecked
        private bool _Fil_id_thab;//            Fil_id_thab
        public bool Fil_id_thab
        {
            get { return _Fil_id_thab; }
            set { this._Fil_id_thab = value; }
        }
        private int _vFil_id_thab;//            vFil_id_thab
        public int vFil_id_thab
        {
            get { return _vFil_id_thab; }
            set { this._vFil_id_thab = value; }
        }
        //uhab	numeric	Unchecked
        private bool _Fil_id_uhab;//            Fil_id_uhab
        public bool Fil_id_uhab
        {
            get { return _Fil_id_uhab; }
            set { this._Fil_id_uhab = value; }
        }
        private int _vFil_id_uhab;//            vFil_id_uhab
        public int vFil_id_uhab
        {
            get { return _vFil_id_uhab; }
            set { this._vFil_id_uhab = value; }
        }

        //naci	numeric	Unchecked
        private bool _Fil_id_naci;//            Fil_id_naci
        public bool Fil_id_naci
        {
            get { return _Fil_id_naci; }
            set { this._Fil_id_naci = value; }
        }
        private int _vFil_id_naci;//            vFil_id_naci
        public int vFil_id_naci
        {
            get { return _vFil_id_naci; }
            set { this._vFil_id_naci = value; }
        }

        //ralo	numeric	Unchecked
        private bool _Fil_id_ralo;//            Fil_id_ralo
        public bool Fil_id_ralo
        {
            get { return _Fil_id_ralo; }
            set { this._Fil_id_ralo = value; }
        }
        private int _vFil_id_ralo;//            vFil_id_ralo
        /// <summary>
        /// An int here, while RoomingDetalle.id_ralo is a short, so values above 32767 fit in this
        /// field but not in that one.
        /// </summary>
        public int vFil_id_ralo
        {
            get { return _vFil_id_ralo; }
            set { this._vFil_id_ralo = value; }
        }
        
        //vuelent	smallint	Unchecked
        private bool _Fil_id_vuelent;//            Fil_id_vuelent
        public bool Fil_id_vuelent
        {
            get { return _Fil_id_vuelent; }
            set { this._Fil_id_vuelent = value; }
        }
        private short _vFil_id_vuelent;//            vFil_id_vuelent
        /// <summary>
        /// A short field, so its range is -32768 to 32767; the constructor parameter is short as
        /// well, so no conversion happens inside this class.
        /// </summary>
        public short vFil_id_vuelent
        {
            get { return _vFil_id_vuelent; }
            set { this._vFil_id_vuelent = value; }
        }

        //vuelsal	smallint	Unchecked
        private bool _Fil_id_vuelsal;//            Fil_id_vuelsal
        public bool Fil_id_vuelsal
        {
            get { return _Fil_id_vuelsal; }
            set { this._Fil_id_vuelsal = value; }
        }
        private short _vFil_id_vuelsal;//            vFil_id_vuelsal
        public short vFil_id_vuelsal
        {
            get { return _vFil_id_vuelsal; }
            set { this._vFil_id_vuelsal = value; }
        }

        //vip	char(10)	Checked
        private bool _Fil_vip;//            Fil_vip
        public bool Fil_vip
        {
            get { return _Fil_vip; }
            set { this._Fil_vip = value; }

        }
        /// <summary>
        /// Because the value is a bool, this criterion has only two possible values once its flag
        /// is on: true or false.
        /// </summary>
        private bool _vFil_vip;//            vFil_vip
        public bool vFil_vip
        {
            get { return _vFil_vip; }
            set { this._vFil_vip = value; }
        }

        //referencia	varchar(40)	Checked
        private bool _Fil_referencia;//            Fil_referencia
        public bool Fil_referencia
        {
            get { return _Fil_referencia; }
            set { this._Fil_referencia = value; }
        }
        private string _vFil_referencia;//            vFil_referencia
        public string vFil_referencia
        {
            get { return _vFil_referencia; }
            set { this._vFil_referencia = value; }
        }

        //cardex	varchar(20)	Checked
        private bool _Fil_cardex;//            Fil_cardex
        public bool Fil_cardex
        {
            get { return _Fil_cardex; }
            set { this._Fil_cardex = value; }
        }
        /// <summary>
        /// Held as text, so a value such as "007" keeps its leading zeros, which an int field would
        /// drop.
        /// </summary>
        private string _vFil_cardex;//            vFil_cardex
        public string vFil_cardex
        {
            get { return _vFil_cardex; }
            set { this._vFil_cardex = value; }
        }

        //cant_hab	numeric	Unchecked
        private bool _Fil_cant_hab;//            Fil_cant_hab
        public bool Fil_cant_hab
        {
            get { return _Fil_cant_hab; }
            set { this._Fil_cant_hab = value; }
        }
        /// <summary>
        /// No lower bound is enforced; 0 and negative counts are stored as given.
        /// </summary>
        private int _vFil_cant_hab;//            vFil_cant_hab
        public int vFil_cant_hab
        {
            get { return _vFil_cant_hab; }
            set { this._vFil_cant_hab = value; }
        }
        
        //venta	numeric	Unchecked
        private bool _Fil_id_venta;//            Fil_id_venta
        public bool Fil_id_venta
        {
            get { return _Fil_id_venta; }
            set { this._Fil_id_venta = value; }
        }
        private int _vFil_id_venta;//            vFil_id_venta
        public int vFil_id_venta
        {
            get { return _vFil_id_venta; }
            set { this._vFil_id_venta = value; }
        }

        //oper	numeric	Unchecked
        private bool _Fil_id_oper;//            Fil_id_oper
        public bool Fil_id_oper
        {
            get { return _Fil_id_oper; }
            set { this._Fil_id_oper = value; }
        }
        private int _vFil_id_oper;//            vFil_id_oper
        public int vFil_id_oper
        {
            get { return _vFil_id_oper; }
            set { this._vFil_id_oper = value; }
        }

        //origen	numeric	Unchecked
        private bool _Fil_id_origen;//            Fil_id_origen
        public bool Fil_id_origen
        {
            get { return _Fil_id_origen; }
            set { this._Fil_id_origen = value; }
        }
        private int _vFil_id_origen;//            vFil_id_origen
        /// <summary>
        /// Kept as an int here, while Rooming.id_origen is a short. Comparing the two works through
        /// implicit widening of the short, but storing this value into Rooming.id_origen needs a
        /// cast.
        /// </summary>
        public int vFil_id_origen
        {
            get { return _vFil_id_origen; }
            set { this._vFil_id_origen = value; }
        }


        //--nro_reserva
        private bool _Fil_nro_reserva;//            Fil_nro_reserva
        public bool Fil_nro_reserva
        {
            get { return _Fil_nro_reserva; }
            set { this._Fil_nro_reserva = value; }
        }
        private int _vFil_nro_reserva;//            vFil_nro_reserva
        public int vFil_nro_reserva
        {
            get { return _vFil_nro_reserva; }
            set { this._vFil_nro_reserva = value; }
        }

        //--estado
        private bool _Fil_estado;//            Fil_estado
        /// <summary>
        /// The only flag with no vFil_ value of its own; the bools that follow are set and read
        /// independently of it.
        /// </summary>
        public bool Fil_estado
        {
            get { return _Fil_estado; }
            set { this._Fil_estado = value; }
        }
        
        //--------------------
        private bool _solicitadas;//            solicitadas
        /// <summary>
        /// Unlike the other bools in this class, these seven have no Fil_ prefix and no paired
        /// value, and any number of them can be true at once.
        /// </summary>
        public bool solicitadas
        {
            get { return _solicitadas; }
            set { this._solicitadas = value; }
        }

        private bool _confirmadas;//            confirmadas
        public bool confirmadas
        {
            get { return _confirmadas; }
            set { this._confirmadas = value; }
        }

        private bool _espera;//            espera
        public bool espera
        {
            get { return _espera; }
            set { this._espera = value; }
        }

        private bool _anuladas;//            anuladas
        public bool anuladas
        {
            get { return _anuladas; }
            set { this._anuladas = value; }
        }

        private bool _checkin;//            checkin
        public bool checkin
        {
            get { return _checkin; }
            set { this._checkin = value; }
        }

        private bool _rooming;//            rooming
        public bool rooming
        {
            get { return _rooming; }
            set { this._rooming = value; }
        }

        private bool _traslado;//            traslado
        /// <summary>
        /// Last of the seven; the constructor assigns it after rooming, but as with every setter
        /// here the order has no effect.
        /// </summary>
        public bool traslado
        {
            get { return _traslado; }
            set { this._traslado = value; }
        }
        //--------------------

        //--prepago
        private bool _Fil_prepago;//            Fil_prepago
        /// <summary>
        /// Declared after the status bools, though the constructor takes it before Fil_estado; the
        /// order of properties in the class has no effect on callers.
        /// </summary>
        public bool Fil_prepago
        {
            get { return _Fil_prepago; }
            set { this._Fil_prepago = value; }
        }
        private int _vFil_prepago;//            vFil_prepago
        /// <summary>
        /// An int, not a bool, so the value can hold more than two states; nothing here limits it
        /// to any particular set of values.
        /// </summary>
        public int vFil_prepago
        {
            get { return _vFil_prepago; }
            set { this._vFil_prepago = value; }
        }

        #endregion
    }
}
