/*
 * Base for persistent objects whose equality and hash code follow GetIdentifier.
 * IsSameObjectInstance instead compares default object hash codes, and only for objects of exactly
 * the same runtime type.
 */
namespace Vallalor.Babel.Persistence {
    public abstract class APersistentObject : IPersistentObject {
        public abstract object GetIdentifier();

		public override bool Equals(object obj) {
			if (obj == null || !(obj is APersistentObject)) {
        		return false;
        	}
        	// Objects of different subclasses with equal identifiers also compare equal.
        	return GetIdentifier().Equals(((APersistentObject) obj).GetIdentifier());
        }

        public override int GetHashCode() {
        	return GetIdentifier().GetHashCode();
        }

		public bool IsSameObjectInstance(object obj) {
			if (obj == null || !GetType().Equals(obj.GetType())) {
        		return false;
        	}
        	return GetBaseHashCode().Equals(((APersistentObject) obj).GetBaseHashCode());       	
        }
		
		public int GetBaseHashCode() {
			return base.GetHashCode();
		}

   }
}
