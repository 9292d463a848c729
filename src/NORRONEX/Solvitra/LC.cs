using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Class for Load Case in the form of Boundary or Initial Conditions
    /// one instance of Load Case represents one Subdomain on domain
    /// </summary>
    public class LC
    {
        /// <summary>
        /// Boundary Condition
        /// </summary>
        public class BC
        {
            #region BC defines
            /// <summary>
            /// parameters of Boundary Condition
            /// </summary>
            public enum EParameters
            {
                /// <summary>
                /// Temperature [K]
                /// </summary>
                [Description("temperature (T [K])")]
                T,
                /// <summary>
                /// Mass concentration [kg.m-3]
                /// </summary>
                [Description("mass  concentration (c)")]
                c,
                /// <summary>
                /// number of parameters of Boundary Condition
                /// </summary>
                Count
            }
            /// <summary>
            /// types of Load Time Functions (LTFs)
            /// </summary>
            public enum ELTF
            {
                /// <summary>
                /// constant function
                /// </summary>
                ConstantFunction,
                /// <summary>
                /// peak function representing boundary level of forest fire
                /// </summary>
                PeakFunction,
                /// <summary>
                /// piecewise-linear function; time dependent load
                /// </summary>
                PiecewiseLinFunction,
                /// <summary>
                /// heaviside load-time function
                /// values: f(t) = 0 for t &lt; 0; f(t) = 1 for t &gt;= 0
                /// </summary>
                HeavisideLTF
            }
            #endregion
            /// <summary>
            /// point Boundary Conditions
            /// </summary>
            public System.Collections.Generic.List<Point> point;
            /// <summary>
            /// edge Boundary Conditions
            /// </summary>
            public System.Collections.Generic.List<Edge> edge;
            /// <summary>
            /// number of point and edge Boundary Conditions
            /// </summary>
            public int Count
            {
                get
                {
                    // Both constructors create the lists, so a new BC reports 0 here.
                    return point.Count + edge.Count;
                }
            }
            /// <summary>
            /// constructor of one instance of BC class
            /// </summary>
            public BC()
            {
                point = new System.Collections.Generic.List<Point>();
                edge = new System.Collections.Generic.List<Edge>();
            }
            /// <summary>
            /// copy constructor of BC class
            /// </summary>
            /// <param name="instance">instance of BC class, which lists are passed to this instance</param>
            public BC(BC instance)
            {
                // The lists are new but the items are not: both BC instances hold the same Point
                // and Edge objects, so adding or removing items is independent while editing an
                // item shows in both. A null instance throws NullReferenceException.
                point = new System.Collections.Generic.List<Point>();
                for (int i = 0; i < instance.point.Count; i++) point.Add(instance.point[i]);
                edge = new System.Collections.Generic.List<Edge>();
                for (int i = 0; i < instance.edge.Count; i++) edge.Add(instance.edge[i]);
            }
            /// <summary>
            /// Parameters for BCL (point)
            /// </summary>
            public class Point
            {
                /// <summary>
                /// parameters of BCL according to EBCL enum defines
                /// </summary>
                private Tensor _parameters = new Tensor((int)EParameters.Count);
                /// <summary>
                /// data of LTFs
                /// </summary>
                private System.Collections.Generic.List<System.Collections.Generic.List<double[]>> _LTFdata = new System.Collections.Generic.List<System.Collections.Generic.List<double[]>>();
                /// <summary>
                /// type of each LTF
                /// </summary>
                private Tensor _LTFtype = new Tensor((int)EParameters.Count);
                /// <summary>
                /// name of Boundary Condition
                /// </summary>
                private string _name = "";
                /// <summary>
                /// color of the Boundary Condition for display
                /// </summary>
                private System.Drawing.Color _color = System.Drawing.Color.Empty;



                #region Constructor, Copy Constructor
                /// <summary>
                /// constructor of one instance of Point class
                /// </summary>
                public Point()
                {
                    // The outer LTF list gets one inner list per EParameters value, so index i
                    // matches the parameter, and each inner list starts with a single {0, 0} pair.
                    // With Count = 2 this gives [[{0, 0}], [{0, 0}]].
                    _parameters = new Tensor((int)EParameters.Count);
                    _LTFdata = new System.Collections.Generic.List<System.Collections.Generic.List<double[]>>();
                    _LTFtype = new Tensor((int)EParameters.Count);
                    for (int i = 0; i < (int)EParameters.Count; i++)
                    {
                        _LTFdata.Add(new System.Collections.Generic.List<double[]>());
                        _LTFdata[i].Add(new double[2] { 0.0d, 0.0d });
                    }
                }
                /// <summary>
                /// copy constructor of Point class
                /// </summary>
                /// <param name="instance">instance of Point class, which properties are passed to this instance</param>
                public Point(Point instance)
                {
                    // LTFdata is assigned through its setter, which rebuilds every list and array,
                    // so this copy shares no LTF arrays with the source. Color is a struct and
                    // strings are immutable, so plain assignment is enough for those.
                    _parameters = new Tensor(instance._parameters);
                    LTFdata = instance.LTFdata;
                    _LTFtype = new Tensor(instance._LTFtype);
                    _name = instance._name;
                    _color = instance._color;
                }
                #endregion
                #region Public Methods

                /// <summary>
                /// property for the initialization or access to _parameters
                /// 
                /// parameters should be defined as follow:
                /// enum EBase{T=0, c=1, Count=2}
                /// 
                /// example: parameters = 100 in this case defines temperature of this Boundary Condition to be constant 0 = 100.0 K
                /// example: parameters = [400, 100] in this case defines temperature of this Boundary Condition to be constant 0 = 100.0 K
                ///          and mass concentration to be constant 1 = 300.0 K
                /// example: parameters = 0 in this case defines BC to be constant function of temperature 0 [K]
                /// 
                /// string _parameters can be optional in the BCN
                /// 
                /// </summary>
                public Tensor Parameters
                {
                    get
                    {
                        return _parameters;
                    }
                    set
                    {
                        _parameters = new Tensor(value);
                    }
                }

                /// <summary>
                /// property for initialization or acces to LTFdata of Boundary Condition
                /// 
                /// _LTFdata have two members in the first list;
                ///     0 - for temperature
                ///     1 - for mass concentration
                /// member of second list defines another Boundary Condition represented by 
                /// members of first list
                /// member of second list containt a value of Boundary Condition in
                /// time t_i and t_i+1
                /// 
                /// example: T(1.0) = 100 c(1.0) = 200 T(2) = 500 c(2) = 300 &lt;=&gt; LTFdata = [0.0 100.0 500.0 0.0 500.0 700.0]
                /// 
                /// </summary>
                public System.Collections.Generic.List<System.Collections.Generic.List<double[]>> LTFdata
                {
                    get
                    {
                        // The getter hands out the live list, so edits made through it change this
                        // instance; only the setter copies.
                        return _LTFdata;
                    }
                    set
                    {
                        // Deep copy: new outer list, new inner lists and new arrays, each array
                        // keeping the length it had in value rather than being forced to a pair.
                        // Later changes to value do not reach this instance. A null value, inner
                        // list or array throws.
                        _LTFdata = new System.Collections.Generic.List<System.Collections.Generic.List<double[]>>();
                        for (int i = 0; i < value.Count; i++)
                        {
                            _LTFdata.Add(new System.Collections.Generic.List<double[]>());
                            for (int j = 0; j < value[i].Count; j++)
                            {
                                _LTFdata[i].Add(new double[value[i][j].Length]);
                                for (int k = 0; k < value[i][j].Length; k++) _LTFdata[i][j][k] = value[i][j][k];
                            }
                        }
                    }
                }
                /// <summary>
                /// property for the initialization or access to _LTFtype tensor
                /// 
                /// _LTFtype defines one of the type of Load Time Fuction represented by enum ELTF
                /// it has double value set from database, so it have to be converted to integer
                /// 
                /// example: LTFtype = [0.0, 0.0] in this case Boundary Condition is defined by 
                /// constant function of temperature and by constant function of mass concentration
                /// 
                /// </summary>
                public Tensor LTFtype
                {
                    get
                    {
                        // One entry per EParameters index holding an ELTF member as a double; for
                        // example 2.0 at index c means PiecewiseLinFunction for mass
                        // concentration. Cast to int before comparing with ELTF.
                        return _LTFtype;
                    }
                    set
                    {
                        _LTFtype = new Tensor(value);
                    }
                }
                /// <summary>
                /// property for the initialization or access to _name
                /// 
                /// string _name can be optional in the BCN
                /// 
                /// </summary>
                public string Name
                {
                    get 
                    { 
                        return _name;
                    }
                    set 
                    { 
                        _name = value;
                    }
                }
                /// <summary>
                /// property for the initialization or access to _color
                /// 
                /// string _color can be optional in the BCN
                /// 
                /// </summary>
                public System.Drawing.Color color
                {
                    get 
                    {
                        return _color;
                    }
                    set 
                    { 
                        _color = value;
                    }
                }
                /// <summary>
                /// empty tensor, set LTFdata to empty List
                /// </summary>
                public void Clear()
                {
                    // Unlike the constructor, this leaves _LTFdata with no inner lists at all, so
                    // reading _LTFdata[0] afterwards needs the list refilled first.
                    _parameters.Clear();
                    _LTFdata.Clear();
                    _LTFtype.Clear();
                    _name = "";
                    _color = System.Drawing.Color.Empty;
                }
                /// <summary>
                /// default debug method
                /// </summary>
                /// <returns>returns name</returns>
                public override string ToString()
                {
                    // List controls display this text, so a condition with no name shows as a
                    // blank entry.
                    return _name;
                }
                #endregion
            }
            /// <summary>
            /// BCE
            /// </summary>
            public class Edge
            {
                #region BCE defines
                /// <summary>
                /// type represents manner how arguments for integration of flux are computed
                /// </summary>
                public enum ELoadType
                {
                    /// <summary>
                    /// flux
                    /// </summary>
                    flux=2,
                    /// <summary>
                    /// convection
                    /// </summary>
                    convection
                }
                /// <summary>
                /// parameters of EdgeParam (_paramEdge)
                /// </summary>
                public enum EParamEdge
                {
                    /// <summary>
                    /// linear or constant flux
                    /// </summary>
                    type,
                    /// <summary>
                    /// type represents manner how arguments for integration of flux are computed, see ELoadType
                    /// </summary>
                    loadtype,
                    /// <summary>
                    /// for linear fluxes representes a
                    /// q = a(t-t0). (for boLinear = 1), where t is a time, t0 is initial time.
                    /// </summary>
                    a,
                    /// <summary>
                    /// number of EdgeParam defines
                    /// </summary>
                    Count
                }
                /// <summary>
                /// types of flux in BCE
                /// </summary>
                public enum EType
                {
                    /// <summary>
                    /// flux is constant during simulation
                    /// </summary>
                    constant,
                    /// <summary>
                    /// flux is defined by linear function and takes effect from the initial time
                    /// </summary>
                    linear
                }
                #endregion
                /// <summary>
                /// number of Boundary Conditions that are used to define load in this BCE 
                /// </summary>
                private const int _nOfParam = 2;
                /// <summary>
                /// parameters of the Boundary Conditions from which nOfParam are used
                /// nOfParam = defines number of Boundary Conditions that are used to define load in this BCE 
                /// 
                /// parameters should be defined as follow:
                /// enum EBase{T=0, c=1, Count=2}
                /// 
                /// example: parameters = 100 in this case defines temperature of the first BC to be constant 0 = 100.0 K
                /// example: parameters = [400, 100] in this case defines temperature of the first BC to be constant 0 = 100.0 K
                ///          and mass concentration to be constant 1 = 300.0 K
                /// example: parameters = 0 in this case defines BC to be constant function of temperature 0 [K]
                /// </summary>
                private System.Collections.Generic.List<Tensor> _parameters =
                    new System.Collections.Generic.List<Tensor>();
                /// <summary>
                /// parameters of the emission flux issuing in this BCE
                /// 
                /// paramEdge should be defined as follow:
                /// enum EParamEdge {type=0, loadtype=1, a=2, Count=3}
                /// 
                /// type defines type of flux, in this case is a = 0 unnecessary
                /// example: paramEdge=[EFluxType.constant] 
                /// 
                /// type of the second mass flux is defined, where a is coefficient of increasing aw
                /// tensor representing parameters of Boundary Condition, which is transformed to the second mass flux
                /// example: paramEdge=[EFluxType.linear, ELoadType.convection, a]
                /// </summary>
                private Tensor _paramEdge = new Tensor((int)EParamEdge.Count);
                /// <summary>
                /// types of LTFs
                /// 
                /// Boundary Condition functions are functions of time, which modify loading in BCE
                /// through EParamEdge an enum, 
                /// types of this functions are defined
                /// </summary>
                private int _LTFtype = 0;
                /// <summary>
                /// data for each LTF (Load Time Fucntion)
                /// 
                /// example: {0.0 0.0 1.0 0.0} in this case Load Time Functions is constant with value 0.0
                /// example: {0.0 1000.0 2500.0 1000.0 2500 500.0} in this case 
                ///          Load Time Functions is piecewise-linear with values
                /// t=0.0 = 1000.0
                /// t=1.0 = 2500.0
                /// t=2500 = 700.0 
                /// </summary>
                private System.Collections.Generic.List<double[]> _LTFdata = new System.Collections.Generic.List<double[]>();										
                /// <summary>
                /// name of Boundary Condition Edge
                /// </summary>
                private string _name = "";
                /// <summary>
                /// color of Boundary Condition Edge
                /// </summary>
                private System.Drawing.Color _color = System.Drawing.Color.Empty;
                /// <summary>
                /// constructor of one instance of Edge class
                /// </summary>
                public Edge()
                {
                    // One tensor per _nOfParam, each sized EParameters.Count, so _parameters[k]
                    // has a T and a c entry for k = 0 and 1.
                    _parameters = new System.Collections.Generic.List<Tensor>();
                    for (int k = 0; k < _nOfParam; k++) 
                    { 
                        _parameters.Add(new Tensor((int)EParameters.Count)); 
                    }
                    // Indexed by EParamEdge: type, loadtype, a. Enum members are stored here as
                    // numbers, EType at index type (constant 0, linear 1) and ELoadType at index
                    // loadtype (flux 2, convection 3), so renumbering those enums changes how
                    // stored values read back.
                    _paramEdge = new Tensor((int)EParamEdge.Count);
                    _LTFdata = new System.Collections.Generic.List<double[]>();
                    // An edge has a single LTF rather than one per parameter as in Point; it
                    // starts as one {0, 0} pair, and _LTFtype 0 is ELTF.ConstantFunction.
                    _LTFdata.Add(new double[2] { 0.0d, 0.0d });
                    _LTFtype = 0;
                }
                /// <summary>
                /// copy constructor of Edge class
                /// </summary>
                /// <param name="instance">instance of Edge class, which properties are passed to this instance</param>
                public Edge(Edge instance)
                {
                    // Parameters and LTFdata go through their setters, which build new lists,
                    // tensors and arrays; the copy has as many tensors as the source, not
                    // necessarily _nOfParam.
                    Parameters = instance._parameters;
                    _paramEdge = new Tensor(instance._paramEdge);
                    LTFdata = instance.LTFdata;
                    _LTFtype = instance._LTFtype;
                    _name = instance._name;
                    _color = instance._color;
                }

                #region Public Methods
                /// <summary>
                /// property for the initialization or access to _parameters
                /// 
                /// parameters should be defined as follow:
                /// enum EBase{T=0, c=1, Count=2}
                /// 
                /// example: parameters = 100 in this case defines temperature of the first BC to be constant 0 = 100.0 K
                /// example: parameters = [400, 100] in this case defines temperature of the first BC to be constant 0 = 100.0 K
                ///          and mass concentration to be constant 1 = 300.0 K
                /// example: parameters = 0 in this case defines BC to be constant function of temperature 0 [K]
                /// </summary>
                public System.Collections.Generic.List<Tensor> Parameters
                {
                    get
                    {
                        // The getter returns the live list, so adding or removing tensors through
                        // it changes this edge directly.
                        return _parameters;
                    }
                    set
                    {
                        // The count follows value, so assigning a shorter list leaves fewer than
                        // _nOfParam tensors.
                        _parameters = new System.Collections.Generic.List<Tensor>();
                        for (int i = 0; i < value.Count; i++) _parameters.Add(new Tensor(value[i]));
                    }
                }
                /// <summary>
                /// property for initialization or acces to LTFdata of emission flux
                /// 
                /// example: {0.0 0.0 1.0 0.0} in this case Load Time Functions is constant with value 0.0
                /// example: {0.0 1000.0 2500.0 1000.0 2500 500.0} in this case 
                ///          Load Time Functions is piecewise-linear with values
                /// t=0.0 = 1000.0
                /// t=1.0 = 2500.0
                /// t=2500 = 700.0 
                /// </summary>
                public System.Collections.Generic.List<double[]> LTFdata
                {
                    get
                    {
                        // The getter returns the live list; only the setter makes a copy.
                        return _LTFdata;
                    }
                    set
                    {
                        // Each array is copied with its own length, so later changes to value do
                        // not reach this edge. A null value or element throws.
                        _LTFdata = new System.Collections.Generic.List<double[]>();
                        for (int i = 0; i < value.Count; i++)
                        {
                            _LTFdata.Add(new double[value[i].Length]);
                            for (int j = 0; j < value[i].Length; j++) _LTFdata[i][j] = value[i][j];
                        }
                    }
                }
                /// <summary>
                /// property for the initialization or access to _paramEdge
                /// 
                /// paramEdge should be defined as follow:
                /// enum EParamEdge {type=0, loadtype=1, a=2, Count=3}
                /// 
                /// type defines type of flux, in this case is a = 0 unnecessary
                /// example: paramEdge=[EFluxType.constant] 
                /// 
                /// type of the second mass flux is defined, where a is coefficient of increasing aw
                /// tensor representing parameters of Boundary Condition, which is transformed to the second mass flux
                /// example: paramEdge=[EFluxType.linear, ELoadType.convection, a] 
                /// </summary>
                public Tensor ParamEdge
                {
                    get
                    {
                        return _paramEdge;
                    }
                    set
                    {
                        _paramEdge = new Tensor(value);
                    }
                }
                /// <summary>
                /// property for the initialization or access to _LTFtype tensor
                /// 
                /// _LTFtype defines one of the type of Load Time Fuction represented by enum ELTF
                /// it has double value set from database, so it have to be converted to integer
                /// </summary>
                public int LTFtype
                {
                    get
                    {
                        // Holds an ELTF member as an int, unlike Point where the types sit as
                        // doubles in a Tensor; for example 2 is PiecewiseLinFunction.
                        return _LTFtype;
                    }
                    set
                    {
                        _LTFtype = value;
                    }
                }
                /// <summary>
                /// property for the initialization or access to _name
                /// 
                /// string _name can be optional in the BCE
                /// 
                /// </summary>
                public string Name
                {
                    get
                    {
                        return _name;
                    }
                    set
                    {
                        _name = value;
                    }
                }
                /// <summary>
                /// property for the initialization or access to _color
                /// 
                /// string _color can be optional in the BCE
                /// 
                /// </summary>
                public System.Drawing.Color color
                {
                    get
                    {
                        return _color;
                    }
                    set
                    {
                        _color = value;
                    }
                }
                /// <summary>
                /// empty tensor, LTFdata = new List;
                /// </summary>
                public void Clear()
                {
                    // Empties _parameters entirely, so afterwards it holds no tensors rather than
                    // _nOfParam, and _LTFdata holds no pair; _LTFtype 0 reads as ConstantFunction.
                    _parameters.Clear();
                    _paramEdge.Clear();
                    _LTFdata.Clear();
                    _LTFtype = 0;
                    _name = "";
                    _color = System.Drawing.Color.Empty;
                }
                /// <summary>
                /// default debug method
                /// </summary>
                /// <returns>returns name</returns>
                public override string ToString()
                {
                    // List controls display this text, so an unnamed edge condition shows as a
                    // blank entry.
                    return _name;
                }
                #endregion
            }
        }
        /// <summary>
        /// IC
        /// </summary>
        public class IC
        {
            #region IC defines
            /// <summary>
            /// ICL parameter base
            /// </summary>
            public enum EParameters
            {
                /// <summary>
                /// temperature
                /// </summary>
                T,
                /// <summary>
                /// mass concentration
                /// </summary>
                c,
                /// <summary>
                /// number of parameters of this class
                /// </summary>
                Count
            }
            #endregion
            /// <summary>
            /// Initial Conditions
            /// 
            /// parameters should be defined as follow:
            /// enum EBase{T=0, c=1, Count=2}
            /// 
            /// example: _parameters = 0.0d &lt;=&gt; _parameters = { 0.0d, 0.0d }
            /// in this case IC is set as a constant through the whole domain, with temperature T = 0.0 K
            /// and mass concentration c = 0.0 kg/m3
            /// 
            /// </summary>
            private Tensor _parameters = new Tensor((int)EParameters.Count);
            /// <summary>
            /// name of Initial Condition Layer
            /// </summary>
            private string _name = "";
            /// <summary>
            /// color of Initial Condition Layer
            /// </summary>
            private System.Drawing.Color _color = System.Drawing.Color.Empty;
            /// <summary>
            /// constructor of one instance of IC class
            /// </summary>
            public IC()
            {
                // An initial condition carries only a T and a c value, with no time functions or
                // edge data.
                _parameters = new Tensor((int)EParameters.Count);
                _name = "";
                _color = System.Drawing.Color.Empty;
            }
            /// <summary>
            /// copy constructor of IC class
            /// </summary>
            /// <param name="instance">instance of IC class, which properties are passed to this instance</param>
            public IC(IC instance)
            {
                // The parameters go through the Tensor constructor; the name and the Color struct
                // are assigned directly.
                _parameters = new Tensor(instance._parameters);
                _name = instance._name;
                _color = instance._color;
            }

            #region Public Methods

            /// <summary>
            /// property for initializaiton or access to _parameters
            /// 
            /// parameters should be defined as follow:
            /// enum EBase{T=0, c=1, Count=2}
            /// </summary>
            public Tensor Parameters
            {
                get
                {
                    return _parameters;
                }
                set
                {
                    _parameters = new Tensor(value);
                }
            }
            /// <summary>
            /// property for the initialization or access to _name
            /// 
            /// string _name can be optional in the BC
            /// 
            /// </summary>
            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }
            /// <summary>
            /// property for the initialization or access to _color
            /// 
            /// string _color can be optional in the BC
            /// 
            /// </summary>
            public System.Drawing.Color color
            {
                get
                {
                    return _color;
                }
                set
                {
                    _color = value;
                }
            }
            /// <summary>
            /// empty function
            /// </summary>
            public void Clear()
            {
                // Name and color return to their constructor values.
                _parameters.Clear();
                _name = "";
                _color = System.Drawing.Color.Empty;
            }
            /// <summary>
            /// default debug method
            /// </summary>
            /// <returns>returns name</returns>
            public override string ToString()
            {
                // List controls display this text, so an unnamed initial condition shows as a
                // blank entry.
                return _name;
            }
            #endregion

        }
    }

}
