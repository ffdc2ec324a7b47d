/*
 * Describes one strategy input that an optimizer can sweep: its owning technique, its property
 * name and type, and a min, max and step range held as boxed objects. The static conversion pair
 * maps each supported type to a double and back, so the optimizer can treat int, double, bool and
 * BarPriceType inputs as numbers. Reading and writing the live value goes through the technique's
 * property bag, with local caches in front of it. The double forms of the range are converted
 * lazily and cached, and each object setter drops its cache so the next read converts again.
 */
using System;

using melretix.Windows.Forms;

using talmeZa.Data;

namespace talmeZa.Analysis.Parameters
{
    #region OptimizationParameter class.
    public class OptimizationParameter : ICloneable
    {
        /// <summary>
        /// Raw flag; callers see it through NeedToOptimize, which also demands a complete range.
        /// </summary>
        private bool _need_to_optimize;

        public AnalysisTechniqueWithContext AnalysisTechnique;
        public string Name;
        public Type Type;

        private object _min_object;
        private object _max_object;
        private object _step_object;

        /// <summary>
        /// Double form of the current value, set only by the Value setter; null means Value
        /// converts ValueObject on each read.
        /// </summary>
        private double? _cached_value = null;
        /// <summary>
        /// Boxed value last read from or written to the property bag; null means the next
        /// ValueObject read goes back to the bag.
        /// </summary>
        private object _cached_object_value;

        /// <summary>
        /// Lazy double forms of the range; null means not yet converted since the matching object
        /// was last set.
        /// </summary>
        private double? _min_cache = null;
        private double? _max_cache = null;
        private double? _step_cache = null;
        
        public bool PropertiesAreComplete
        {
            get
            {
                return MinObject != null && MaxObject != null && StepObject != null;
            }
        }

        public bool NeedToOptimize
        {
            get
            {
                // A parameter flagged for optimization still reports false until min, max and step
                // are all non-null.
                return _need_to_optimize && PropertiesAreComplete;
            }
            set
            {
                // The flag is stored before the range is filled in, so it stays set even when
                // initialize_automatic_properties throws for an unsupported type.
                _need_to_optimize = value;

                // Turning the flag on gives non-numeric types a fixed range; turning it off leaves
                // the current range untouched.
                if (_need_to_optimize)
                {
                    initialize_automatic_properties();
                }
            }
        }

        private void initialize_automatic_properties()
        {
            // int and double ranges are left to the user; bool and BarPriceType get a built-in
            // range, and any other type is rejected.
            if (HasEditableProperties == false)
            {
                if (Type == typeof(bool))
                {
                    // bool sweeps false then true, which as doubles is min 0, max 1, step 1.
                    MinObject = false;
                    MaxObject = true;
                    StepObject = true;

                    return;
                }

                if (Type == typeof(BarPriceType))
                {
                    // The enum range is stored as members; their double forms come from the int
                    // cast in ConvertToDouble.
                    MinObject = BarPriceType.Open;
                    MaxObject = BarPriceType.Close;
                    StepObject = BarPriceType.High;

                    return;
                }

                throw new NotSupportedException("Wrong optimization parameter type.");
            }
        }

        public bool HasEditableProperties
        {
            get
            {
                return Type == typeof(int) || Type == typeof(double);
            }
        }

        public static object ConvertFromDouble(double value, Type parameterType)
        {
            if (parameterType == typeof(int) || parameterType == typeof(double))
            {
                // Convert.ChangeType rounds for int, so 2.6 becomes 3 and 2.5 becomes 2, rounding
                // to even.
                return Convert.ChangeType(value, parameterType);
            }

            if (parameterType == typeof(bool))
            {
                // The double is truncated before comparing, so 1.0 and 1.9 give true while 0.9 and
                // 2.0 give false.
                return (int)value == 1 ? true : false;
            }

            if (parameterType == typeof(BarPriceType))
            {
                // Truncates toward zero and casts to the enum, so 2.7 becomes the member whose
                // value is 2.
                return (BarPriceType)(int)value;
            }

            throw new NotSupportedException("Wrong optimization parameter type.");
        }

        public static double ConvertToDouble(object valueObject, Type parameterType)
        {
            // Each branch unboxes to the exact type, so a boxed value of another type, such as a
            // boxed int for a double parameter, raises InvalidCastException.
            if (parameterType == typeof(int))
            {
                return (int)valueObject;
            }

            if (parameterType == typeof(double))
            {
                return (double)valueObject;
            }

            if (parameterType == typeof(bool))
            {
                return (bool)valueObject ? 1 : 0;
            }

            if (parameterType == typeof(BarPriceType))
            {
                return (int)(BarPriceType)valueObject;
            }

            throw new NotSupportedException("Wrong optimization parameter type.");
        }

        public static bool IsDoubleConversionSupported(Type parameterType)
        {
            // Lists the same four types that ConvertToDouble and ConvertFromDouble accept.
            if (parameterType == typeof(int) || parameterType == typeof(double) || 
                parameterType == typeof(bool) || parameterType == typeof(BarPriceType))
            {
                return true;
            }

            return false;
        }

        #region Constructors.
        public OptimizationParameter(AnalysisTechniqueWithContext analysisTechnique, string name, Type type)
        {
            this.AnalysisTechnique = analysisTechnique;
            this.Name = name;
            this.Type = type;
        }

        public OptimizationParameter(AnalysisTechniqueWithContext analysisTechnique, string name, Type type,
            object min, object max, object step) :
            this(analysisTechnique, name, type)
        {
            // The range goes through the object setters, so the double caches start empty.
            MinObject = min;
            MaxObject = max;
            StepObject = step;
        }
        #endregion

        #region Cached wrappers.
        public object ValueObject
        {
            get
            {
                // Only a null cache triggers a read from the bag, so a property whose value is
                // null is fetched again on every access.
                if (_cached_object_value == null)
                {
                    _cached_object_value = AnalysisTechnique.Properties[Name];
                }

                return _cached_object_value;
            }
            set
            {
                // Setting the object clears the double cache so Value converts from this object on
                // its next read.
                _cached_object_value = value;
                set_value_object(value);
                _cached_value = null;
            }
        }

        private void set_value_object(object value)
        {
            // The bag's set-value event is suspended around the write and the refresh of the
            // technique's cached parameters, and the finally block turns it back on even if either
            // step throws.
            try
            {
                ((PropertyBag)AnalysisTechnique.Properties).SetValueEventSuspended = true;

                AnalysisTechnique.Properties[Name] = value;
                AnalysisTechnique.UpdateCachedParameters();
            }
            finally
            {
                ((PropertyBag)AnalysisTechnique.Properties).SetValueEventSuspended = false;
            }
        }

        public double Value
        {
            get
            {
                if (_cached_value == null)
                {
                    // The converted double is not stored here, so each read without a cached value
                    // converts ValueObject again.
                    return OptimizationParameter.ConvertToDouble(ValueObject, Type);
                }

                return _cached_value.Value;
            }
            set
            {
                // The bag receives the converted object, the double is cached as passed, and the
                // object cache is cleared so ValueObject rereads the bag.
                set_value_object(OptimizationParameter.ConvertFromDouble(value, Type));
                _cached_object_value = null;

                _cached_value = value;
            }
        }

        public object MinObject
        {
            get
            {
                return _min_object;
            }
            set
            {
                _min_object = value;

                _min_cache = null;
            }
        }

        public double Min
        {
            get
            {
                if (_min_cache == null)
                {
                    // Converted once from the stored object and reused until MinObject or Min is
                    // set again.
                    _min_cache = OptimizationParameter.ConvertToDouble(_min_object, Type);
                }

                return _min_cache.Value;
            }
            set
            {
                // Keeps object and cache in step: for a bool parameter, setting 1 stores true and
                // caches 1.
                _min_object = OptimizationParameter.ConvertFromDouble(value, Type);

                _min_cache = value;
            }
        }

        public object MaxObject
        {
            get
            {
                return _max_object;
            }
            set
            {
                _max_object = value;

                _max_cache = null;
            }
        }

        public double Max
        {
            get
            {
                if (_max_cache == null)
                {
                    // Converted once and reused until MaxObject or Max is set again.
                    _max_cache = OptimizationParameter.ConvertToDouble(_max_object, Type);
                }

                return _max_cache.Value;
            }
            set
            {
                _max_object = OptimizationParameter.ConvertFromDouble(value, Type);

                _max_cache = value;
            }
        }

        public object StepObject
        {
            get
            {
                return _step_object;
            }
            set
            {
                _step_object = value;

                _step_cache = null;
            }
        }

        public double Step
        {
            get
            {
                if (_step_cache == null)
                {
                    // Converted once and reused until StepObject or Step is set again.
                    _step_cache = OptimizationParameter.ConvertToDouble(_step_object, Type);
                }

                return _step_cache.Value;
            }
            set
            {
                _step_object = OptimizationParameter.ConvertFromDouble(value, Type);

                _step_cache = value;
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone shares the same technique and
            // boxed range objects and keeps the current cache contents.
            OptimizationParameter optimization_parameter_clone = (OptimizationParameter)this.MemberwiseClone();

            return optimization_parameter_clone;
        }
        #endregion
    }
    #endregion
}
