/*
 * Describes the outcome of an action as a success flag, an enum indicator and optional extra
 * values, with nested child results forming a tree. The runtime types of indicators and extras go
 * into one static list shared by every instance, and the KnownType attribute hands that list to
 * the serializer through getKnownTypes. So a result should be constructed, or its types registered
 * through AddKnownType, before a serializer that relies on this list is built. The custom
 * ISerializable members write and read the same entry names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Cobra.Automation
{
    [Serializable]
    [KnownType(nameof(getKnownTypes))]
    public class ActionResult : ISerializable
    {
        /// <summary>
        /// Grows only: entries are added by constructors and AddKnownType, never removed, and
        /// duplicates are skipped with Contains.
        /// </summary>
        private static readonly List<Type> knownTypes;

        private List<ActionResult> inner = new List<ActionResult>();

        static ActionResult()
        {
            knownTypes = new List<Type>();
            knownTypes.Add(typeof(List<ActionResult>));
            knownTypes.Add(typeof(Object[]));
        }


        /// <summary>
        /// Indicator must not be null, since its runtime type is read at once. Called with no extra
        /// values, extra is an empty array rather than null.
        /// </summary>
        public ActionResult(bool successfull, Enum indicator, params Object[] extra)
        {
            this.Successfull = successfull;
            this.Indicator = indicator;
            this.Extra = extra;

            checkAddIndicatorKnownType();
            checkAddExtraKnownType();
        }
        public ActionResult(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name and unknown names are ignored; an absent Extra stays
            // null, and an absent inner keeps the empty list from the field initializer.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while( enumerator.MoveNext() )
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "Successfull":
                        this.Successfull = (bool)entry.Value;
                        break;
                    case "Indicator":
                        this.Indicator = (Enum) entry.Value;
                        break;
                    case "Extra":
                        this.Extra = (Object[]) entry.Value;
                        break;
                    case "inner":
                        this.inner = (List<ActionResult>) entry.Value;
                        break;
                }
            }
        }

        public bool Successfull { get; }

        public Enum Indicator { get; }

        public Object[] Extra { get; }

        public IReadOnlyList<ActionResult> Inner => inner;

        /// <summary>
        /// False when this result or any nested result at any depth failed; a successful result
        /// with no inner results counts as full success.
        /// </summary>
        public bool FullSuccess => checkFullSuccessRecursive();

        public void AddInner( ActionResult actionResult )
        {
            inner.Add(actionResult);
        }

        public void AddRangeInner(IEnumerable<ActionResult> actionResults)
        {
            inner.AddRange(actionResults);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Successfull", this.Successfull);
            info.AddValue("Indicator", this.Indicator);
            info.AddValue("inner", this.inner);

            // Extra is left out when null, which the deserializing constructor tolerates by
            // leaving the property null.
            if(this.Extra != null)
                info.AddValue("Extra", this.Extra);
        }

        public static void AddKnownType(Type type)
        {
            if (!knownTypes.Contains(type))
                knownTypes.Add(type);
        }

        /// <summary>
        /// Example: a successful root whose children are true and false returns false, because
        /// TrueForAll stops at the failing child.
        /// </summary>
        private bool checkFullSuccessRecursive()
        {
            if(Successfull)
                return inner.TrueForAll(actionResult => actionResult.checkFullSuccessRecursive());
            else return false;
        }

        private void checkAddIndicatorKnownType()
        {
            Type tp = Indicator.GetType();
            if (!knownTypes.Contains(tp))
                knownTypes.Add(tp);
        }

        private void checkAddExtraKnownType()
        {
            if (Extra == null)
                return;

            foreach (Object obj in Extra)
            {
                if (obj == null)
                    continue;

                Type tp = obj.GetType();
                if (!knownTypes.Contains(tp))
                    knownTypes.Add(tp);
            }
        }

        private void addKnownTypesRecursive(Type type)
        {
            KnownTypeAttribute[] attributes = (KnownTypeAttribute[])type.GetCustomAttributes(typeof(KnownTypeAttribute), true);

            foreach( KnownTypeAttribute atr in attributes )
            {
                if( atr.Type != null )
                {
                    if(!knownTypes.Contains(atr.Type))
                        knownTypes.Add(atr.Type);

                    addKnownTypesRecursive(atr.Type);
                }
                else if( !string.IsNullOrEmpty(atr.MethodName) )
                {
                    Type[] typeArray = (Type[])type.GetMethod(atr.MethodName).Invoke(null, new Object[] { });
                    foreach( Type subtype in typeArray )
                    {
                        if (!knownTypes.Contains(subtype))
                            knownTypes.Add(subtype);

                        addKnownTypesRecursive(subtype);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a snapshot array, so types registered after the serializer asked are not in it.
        /// </summary>
        private static Type[] getKnownTypes()
        {
            return knownTypes.ToArray();
        }
    }
}
