/*
 * Holds the state of one filling run (containers, product, process order, quantities, best-before
 * date) and corrects the products recorded on its containers. ProcessOrder's setter also copies
 * the order number into ProcessOrderNumber, and ContainerType derives a code from the current
 * product. PerformProductCorrection reads Product, ProcessOrder and the container list together,
 * so all three must be set before it is called. It works through the BabelSession singleton
 * captured when the object is created.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO.Util;

namespace Vallalor.Babel.Process {
    /// <summary>
    /// The filling class holds the data of the filling.
    /// </summary>
    public class Filling {
        /// <summary>
        /// Captured once per instance; every session lookup, movement and save below goes through
        /// this reference.
        /// </summary>
        BabelSession session = BabelSession.Instance;
        /// <summary>
        /// Only a getter is exposed, so callers fill this same list in place; every item must also
        /// implement IContainer, because PerformProductCorrection casts each one.
        /// </summary>
        private List<IBatchable> container = new List<IBatchable>();
        private string bestBeforeDate = string.Empty;
        private decimal filledQuantity;
        private decimal residualQuantity;
        private Product product;
        private string processOrderNumber = string.Empty;
        private ProcessOrder processOrder;
        private bool consumptionOnly;

        public List<IBatchable> Container {
            get {
                return container;
            }
        }

        public string BestBeforeDate {
            get {
                return bestBeforeDate;
            }
            set {
                bestBeforeDate = value;
            }
        }

        public decimal FilledQuantity {
            get {
                return filledQuantity;
            }
            set {
                filledQuantity = value;
            }
        }

        public decimal ResidualQuantity {
            get {
                return residualQuantity;
            }
            set {
                residualQuantity = value;
            }
        }

        public Product Product {
            get {
                return product;
            }
            set {
                product = value;
            }
        }

        public string ProcessOrderNumber {
            get {
                return processOrderNumber;
            }
            set {
                processOrderNumber = value;
            }
        }

        public ProcessOrder ProcessOrder {
            get {
                return processOrder;
            }
            set {
                processOrder = value;
                // Setting null leaves ProcessOrderNumber at its previous value rather than
                // clearing it.
                if (processOrder != null) {
                    ProcessOrderNumber = processOrder.ProcessOrderNumber;
                }
            }
        }

        public bool ConsumptionOnly {
            get {
                return consumptionOnly;
            }
            set {
                consumptionOnly = value;
            }
        }

        public string ContainerType {
            get {
                // Precedence: no product gives empty; an explicit product container type wins;
                // otherwise ice-bin content gives "04" and anything else gives empty.
                if (product == null) {
                    return string.Empty;
                } else
                    if (!product.ContainerType.Equals(string.Empty)) {
                        return product.ContainerType;
                    } else
                        if (!product.IsIceBinContent) {
                            return string.Empty;
                        } else {
                            return "04";
                        }
            }
        }

        public void PerformProductCorrection() {
            // Only bundles and cylinders are corrected; for any other product the method does
            // nothing.
            if (Product.IsBundle || Product.IsCylinder) {
                Product emptyMaterial = null;
                // An empty EmptyMaterial on the order leaves emptyMaterial null, so containers
                // then keep their own empty product and only the full product is compared.
                if (!ProcessOrder.EmptyMaterial.Equals(string.Empty)) {
                    emptyMaterial = session.GetProduct(ProcessOrder.EmptyMaterial);
                    // The mapper fallback is skipped for configurable products, which then stay
                    // without an empty material when the direct lookup fails.
                    if (emptyMaterial == null && !product.IsConfigurable) {
                        ProductMapper productMapper = session.ProductMapper;
                        emptyMaterial = session.GetProduct(productMapper.GetEmpty(Product.ProductNumber));
                    }
                }

                // This booking must run before the loop below, because that loop sets each
                // container's empty product to emptyMaterial and none would differ afterwards.
                if (session.User.ParameterActive("FILLING_BOOK_MAT2MAT_GM") && emptyMaterial != null) {
                    ProductRededicationMovement prdMovement = new ProductRededicationMovement(emptyMaterial, Product.ProductNumber, ProcessOrder.EmptyMaterialWerks);
                    foreach (IBatchable batchable in container) {
                        if (!batchable.EmptyProduct.Equals(emptyMaterial)) {
                            prdMovement.Add((IContainer)batchable);
                        }
                    }
                    // No sorting is completed when every container already carries the resolved
                    // empty material.
                    if (prdMovement.Items.Count > 0) {
                        session.CompleteSorting(prdMovement);
                    }
                }

                foreach (IBatchable batchable in container) {
                    // A container is rewritten and saved only when its empty product or its full
                    // product differs; matching containers are not saved again.
                    if ((emptyMaterial != null && !batchable.EmptyProduct.Equals(emptyMaterial)) ||
                        !batchable.FullProduct.Equals(product)) {
                        batchable.FullProduct = product;
                        batchable.EmptyProduct = (emptyMaterial != null) ? emptyMaterial : batchable.EmptyProduct;
                        session.SaveContainer((IContainer)batchable);
                    }
                }
            }
        }
    }
}
