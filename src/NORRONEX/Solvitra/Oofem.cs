/*
 * Holds a set of solver settings as a numeric vector indexed by EParameters, together with a
 * transport problem kind, and offers static helpers for them. The default constructor sizes the
 * vector to EParameters.Count slots, and GetInitValues fills those slots on a fresh instance. The
 * other static methods map a storage-type name to its ESMtype number and list which storage types
 * each linear solver type accepts; SMtypeIsAllowedForLStype is built on SMtypeAllowedForLStype.
 * Solver and storage types sit in the vector as plain numbers at the lstype and smtype slots, so
 * these helpers work on enum values cast to int.
 */
namespace NORRONEX.Solvitra {
    public class Oofem {

        /// <summary>
        /// Each slot is addressed by casting an EParameters member to int, and the length comes
        /// from EParameters.Count, so a new parameter has to be inserted before Count.
        /// </summary>
        private Tensor _parameters;
        private Constants.ETransportProblem _problem = Constants.ETransportProblem.Empty;

        public enum ELStype {
            DirectSolver = 0,
            IterativeMethodLibrarySolver = 1,
            SpoolesDirectSolver = 2,
            PetscLibraryFamilyOfSolvers = 3,
            DirectSparseSolver = 4
        }

        public enum ESMtype {
            SMT_Skyline = 0,
            SMT_SkylineU = 1,
            SMT_CompCol = 2,
            SMT_DynCompCol = 3,
            SMT_SymCompCol = 4,
            SMT_DynCompRow = 5,
            SMT_SpoolesMtrx = 6,
            SMT_PetscMtrx = 7,
            SMT_DSS_sym_LDL = 8,
            SMT_DSS_sym_LL = 9,
            SMT_DSS_unsym_LU = 10
        }

        /// <summary>
        /// Count is not a setting but the slot count; every other member's value is the index of
        /// its setting in _parameters.
        /// </summary>
        public enum EParameters {
            nsteps = 0,
            deltat = 1,
            alpha = 2,
            rtol = 3,
            lumpedcapa = 4,
            renumber = 5,
            lstype = 6,
            smtype = 7,
            VTK = 8,
            Count = 9
        }

        public Oofem() {
            _parameters = new Tensor((int)EParameters.Count);
            _problem = Constants.ETransportProblem.Empty;
        }

        /// <summary>
        /// Builds its Tensor from the source's Tensor with the Tensor constructor rather than
        /// reusing the source's reference, and copies the problem kind.
        /// </summary>
        public Oofem(Oofem instance) {
            _parameters = new Tensor(instance._parameters);
            _problem = instance._problem;
        }

        public Tensor Parameters {
            get { return _parameters; }
            // Stores a Tensor constructed from the value rather than the given reference itself.
            set { _parameters = new Tensor(value); }
        }

        public Constants.ETransportProblem Problem {
            get { return _problem; }
            set { _problem = value; }
        }

        /// <summary>
        /// Starts from the default constructor, so the vector already has EParameters.Count slots
        /// before each index below is written.
        /// </summary>
        public static Oofem GetInitValues() {
            var init = new Oofem();
            init._parameters[(int)EParameters.nsteps] = 200;
            init._parameters[(int)EParameters.deltat] = 36000;
            init._parameters[(int)EParameters.alpha] = 0.50;
            init._parameters[(int)EParameters.rtol] = 1e-5;
            init._parameters[(int)EParameters.lumpedcapa] = 1;
            init._parameters[(int)EParameters.renumber] = 1;
            // lstype 0 is DirectSolver and smtype 0 is SMT_Skyline, a pair that
            // SMtypeAllowedForLStype lists as allowed.
            init._parameters[(int)EParameters.lstype] = 0;
            init._parameters[(int)EParameters.smtype] = 0;
            init._parameters[(int)EParameters.VTK] = 1;
            init._problem = Constants.ETransportProblem.Heat;
            return init;
        }

        public static int GetESMtypeIndex(string name) {
            // Stays -1 when no name matches, including a null name. Matching uses ordinal,
            // case-sensitive string equality, so "SMT_Skyline" gives 0 but "smt_skyline" gives -1.
            int index = -1;

            if (name == ESMtype.SMT_Skyline.ToString()) {
                index = (int)ESMtype.SMT_Skyline;
            } else if (name == ESMtype.SMT_SkylineU.ToString()) {
                index = (int)ESMtype.SMT_SkylineU;
            } else if (name == ESMtype.SMT_CompCol.ToString()) {
                index = (int)ESMtype.SMT_CompCol;
            } else if (name == ESMtype.SMT_DynCompCol.ToString()) {
                index = (int)ESMtype.SMT_DynCompCol;
            } else if (name == ESMtype.SMT_SymCompCol.ToString()) {
                index = (int)ESMtype.SMT_SymCompCol;
            } else if (name == ESMtype.SMT_DynCompRow.ToString()) {
                index = (int)ESMtype.SMT_DynCompRow;
            } else if (name == ESMtype.SMT_SpoolesMtrx.ToString()) {
                index = (int)ESMtype.SMT_SpoolesMtrx;
            } else if (name == ESMtype.SMT_PetscMtrx.ToString()) {
                index = (int)ESMtype.SMT_PetscMtrx;
            } else if (name == ESMtype.SMT_DSS_sym_LDL.ToString()) {
                index = (int)ESMtype.SMT_DSS_sym_LDL;
            } else if (name == ESMtype.SMT_DSS_sym_LL.ToString()) {
                index = (int)ESMtype.SMT_DSS_sym_LL;
            } else if (name == ESMtype.SMT_DSS_unsym_LU.ToString()) {
                index = (int)ESMtype.SMT_DSS_unsym_LU;
            }
            return index;
        }

        /// <summary>
        /// Builds a new list on each call, holding ESMtype values as ints. An ELStype value that no
        /// case handles, such as (ELStype)7, returns an empty list.
        /// </summary>
        public static System.Collections.Generic.List<int> SMtypeAllowedForLStype(ELStype lstype) {
            var allowed = new System.Collections.Generic.List<int>();
            switch (lstype) {
                case ELStype.DirectSolver:
                    allowed.Add((int)ESMtype.SMT_Skyline);
                    allowed.Add((int)ESMtype.SMT_SkylineU);
                    break;
                case ELStype.IterativeMethodLibrarySolver:
                    allowed.Add((int)ESMtype.SMT_Skyline);
                    allowed.Add((int)ESMtype.SMT_SkylineU);
                    allowed.Add((int)ESMtype.SMT_CompCol);
                    allowed.Add((int)ESMtype.SMT_DynCompCol);
                    allowed.Add((int)ESMtype.SMT_SymCompCol);
                    allowed.Add((int)ESMtype.SMT_DynCompRow);
                    break;
                case ELStype.SpoolesDirectSolver:
                    allowed.Add((int)ESMtype.SMT_SpoolesMtrx);
                    break;
                case ELStype.PetscLibraryFamilyOfSolvers:
                    allowed.Add((int)ESMtype.SMT_PetscMtrx);
                    break;
                case ELStype.DirectSparseSolver:
                    allowed.Add((int)ESMtype.SMT_DSS_sym_LDL);
                    allowed.Add((int)ESMtype.SMT_DSS_sym_LL);
                    allowed.Add((int)ESMtype.SMT_DSS_unsym_LU);
                    break;
            }
            return allowed;
        }

        public static bool SMtypeIsAllowedForLStype(ELStype lstype, ESMtype smtype) {
            // Scans the allowed list linearly. For example, DirectSparseSolver with SMT_DSS_sym_LL
            // finds 9 in [8, 9, 10] and returns true, while SMT_Skyline (0) is not found and gives
            // false.
            var allowed = SMtypeAllowedForLStype(lstype);
            for (int i = 0; i < allowed.Count; i++) {
                if (allowed[i] == (int)smtype) return true;
            }
            return false;
        }
    }
}
