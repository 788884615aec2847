/*
 * Chooses a storage location for a delivery item from a table of entries keyed by product and
 * customer attributes. Entries are added once per key through AddEntry. DetermineStorageLocation
 * tries six keys from most to least specific and returns the first hit. It falls back to 0001 when
 * none match or any step throws.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    public class DeliveryStorageLocationDeterminator {
    	private string deliveryNumber;

    	/// <summary>
    	/// Keyed by each item's InternalKey; a lookup hits only when that key is exactly equal to
    	/// one of the strings built by GetFullKey and the level methods.
    	/// </summary>
    	private Dictionary<string, DeliveryStorageLocationDeterminatorItem> determination = new Dictionary<string, DeliveryStorageLocationDeterminatorItem>();

        public DeliveryStorageLocationDeterminator(string deliveryNumber) {
        	this.deliveryNumber = deliveryNumber;
        }

    	public DeliveryStorageLocationDeterminator(string deliveryNumber, ZMCT_S_STLOC_DATA[] stLocData) {
    		this.deliveryNumber = deliveryNumber;
        	for (int i = 0; i < stLocData.Length; i++) {
        		AddEntry(stLocData[i]);
        	}
        }

		public Dictionary<string, DeliveryStorageLocationDeterminatorItem>.ValueCollection Items {
			get { return determination.Values; }
		}

    	/// <summary>
    	/// Level order: the full key; without ship-to party; without product number; without both;
    	/// without product number and Spart; and last only product type, item type and
    	/// CustomerOwned. If a product has no level 1 to 3 entry but has a level-4 entry, the
    	/// level-4 location is returned even when level-5 or level-6 entries also exist.
    	/// </summary>
    	public string DetermineStorageLocation(Product product, string itemType, string shiptoParty) {
    		try {
					//key level 1
					string key = GetFullKey(product, product.ProductNumber, itemType, shiptoParty, product.Spart);
					if(determination.ContainsKey(key)) {
						return determination[key].StorageLocation;
					}

					//key level 2
					key = GetKeyLevel2(product, itemType);
					if(determination.ContainsKey(key)) {
						return determination[key].StorageLocation;
					}

					//key level 3
					key = GetKeyLevel3(product, itemType, shiptoParty);
					if(determination.ContainsKey(key)) {
						return determination[key].StorageLocation;
					}

					//key level 4
					key = GetKeyLevel4(product, itemType);
					if(determination.ContainsKey(key)) {
						return determination[key].StorageLocation;
					}

					//key level 5
					key = GetKeyLevel5(product, itemType, shiptoParty);
					if(determination.ContainsKey(key)) {
						return determination[key].StorageLocation;
					}

					//key level 6
					key = GetKeyLevel6(product, itemType);
					if(determination.ContainsKey(key)) {
						return determination[key].StorageLocation;
					}

    		}
    		catch (Exception) {
        		return "0001";
    		}
    		return "0001";
		}

    	/// <summary>
    	/// Fields are joined with # in the order ProductType, matnr, itemType, spart, shiptoParty,
    	/// CustomerOwned, and an omitted field stays as an empty slot so positions never shift.
    	/// E.g. ProductType P, number 100, item type T, Spart 01 and no ship-to give P#100#T#01##
    	/// followed by CustomerOwned.
    	/// </summary>
    	protected string GetFullKey(Product product, string matnr, string itemType, string shiptoParty, string spart) {
			return new StringBuilder().
			       Append(product.ProductType).Append("#").
			       Append(matnr).Append("#").
			       Append(itemType).Append("#").
			       Append(spart).Append("#").
			       Append(shiptoParty).Append("#").
			       Append(product.CustomerOwned).ToString();
    	}

    	protected string GetKeyLevel2(Product product, string itemType) {
			return GetFullKey(product, product.ProductNumber, itemType, string.Empty, product.Spart);
    	}

    	protected string GetKeyLevel3(Product product, string itemType, string shiptoParty) {
			return GetFullKey(product, string.Empty, itemType, shiptoParty, product.Spart);
    	}

    	protected string GetKeyLevel4(Product product, string itemType) {
			return GetFullKey(product, string.Empty, itemType, string.Empty, product.Spart);
    	}

    	protected string GetKeyLevel5(Product product, string itemType, string shiptoParty) {
			return GetFullKey(product, string.Empty, itemType, shiptoParty, string.Empty);
    	}

    	protected string GetKeyLevel6(Product product, string itemType) {
			return GetFullKey(product, string.Empty, itemType, string.Empty, string.Empty);
    	}

    	public void AddEntry(ZMCT_S_STLOC_DATA stLocData) {
          DeliveryStorageLocationDeterminatorItem item = new DeliveryStorageLocationDeterminatorItem(deliveryNumber, stLocData);
          // The first entry for a key wins; later entries with the same key are ignored without
          // error.
          if(!determination.ContainsKey(item.InternalKey)) {
            	determination.Add(item.InternalKey, item);
          }
        }
	}
}
