/*
 * Keeps a list of Material objects behind a ReaderWriterLockSlim and links each one back to its
 * library through ParentLibrary when it is added, removed or loaded. Matching a Reading first
 * checks that the library's flags share a bit with the reading's flags, then takes a read lock and
 * hands the live material collection to the GetBestMatches extension; the async overloads run that
 * same path on the thread pool. GetMaterialFromTopMatch takes the top match name stored in the
 * reading and narrows the candidates by name, trying exact, then length-scored, then fuzzy
 * comparisons. Saving and loading go through ISerializable with a BinaryFormatter, and loading
 * restores the parent links afterwards because Material does not write ParentLibrary.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using static Lanrilio.Elemental.Generalized.Reading;
using NLog;

namespace Lanrilio.Elemental.Materials {

    /// <summary>
    /// Represents a library of materials.
    /// </summary>
    [Serializable]
    [KnownType(typeof(Material))]
    [KnownType(typeof(ReadingFlags))]
    [KnownType(typeof(Version))]
    [KnownType(typeof(List<Material>))]
    public class MaterialLibrary : ISerializable {

        //-------------------- Class Logger ------------------------------------
        private static Logger logger = LogManager.GetCurrentClassLogger();
        //----------------------------------------------------------------------

        //-------------------- Class Constants ---------------------------------
        private const int LOCK_TIMEOUT_MS = 5000;
        //----------------------------------------------------------------------

        //-------------------- Instance Data -----------------------------------
        protected ReaderWriterLockSlim materialsLock;
        /// <summary>
        /// The shared list. Add, AddRange and Remove change it under the write lock, and
        /// getBestMatches reads it under the read lock; Materials, the indexer and the name lookups
        /// read it without taking the lock.
        /// </summary>
        protected List<Material> materials;
        //----------------------------------------------------------------------

        //-------------------- Constructors ------------------------------------
        public MaterialLibrary()
            : this(string.Empty, new Version(), ReadingFlags.NONE) {
        }
        /// <summary>
        /// Does not chain to the other constructors, so any field whose entry is missing keeps its
        /// default, and materials stays null if there is no "materials" entry. The write lock is
        /// held while the fields are filled and is released in the finally block even when reading
        /// fails.
        /// </summary>
        public MaterialLibrary(SerializationInfo info, StreamingContext context) {
            logger.Trace("Entered constructor!");
            materialsLock = new ReaderWriterLockSlim();
            materialsLock.EnterWriteLock();
            try {
                SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
                while (infoEnumerator.MoveNext()) {
                    SerializationEntry entry = infoEnumerator.Current;

                    switch (entry.Name) {
                        case "Name":
                            Name = (string)entry.Value;
                            break;
                        case "Version":
                            Version = (Version)entry.Value;
                            break;
                        case "Compatability":
                            Compatability = (ReadingFlags)entry.Value;
                            break;
                        case "materials":
                            materials = (List<Material>)entry.Value;
                            break;
                        default:
                            // An unknown key is logged and skipped, so it does not stop the load.
                            // A null value here throws in ToString, and the catch below then turns
                            // that into a SerializationException.
                            logger.Warn("Found unexpected SerializationEntry '" + entry.Name + "' with value '" + entry.Value.ToString() + " in material library deserialization.");
                            break;
                    }
                }
            } catch (Exception e) {
                logger.Error(e, "Error deserializing material library.");
                // A failed cast, such as an entry stored with a different type, is logged and then
                // rethrown as a SerializationException that wraps the original exception.
                throw new SerializationException("Error deserializing material library.", e);
            } finally {
                materialsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The parameterless constructor ends up here with an empty name, Version() (0.0) and
        /// ReadingFlags.NONE, and that last value makes IsCompatible return false for every
        /// reading.
        /// </summary>
        public MaterialLibrary(string libraryName, Version version, ReadingFlags compatability) {
            materialsLock = new ReaderWriterLockSlim();
            materials = new List<Material>();
            Name = libraryName;
            Version = version;
            Compatability = compatability;
        }

        /// <summary>
        /// Disposes the lock when the library is finalized. Any exception is only logged, so
        /// nothing escapes the finalizer thread.
        /// </summary>
        ~MaterialLibrary() {
            try {
                materialsLock.Dispose();
            } catch (Exception ex) {
                logger.Warn(ex, "Error disposing ReaderWriterLockSlim.");
            }
        }

        //-------------------- Accessors and Mutators --------------------------

        public string Name { get; set; }
        public Version Version { get; set; }
        public ReadingFlags Compatability { get; set; }

        /// <summary>
        /// Wraps the live list without copying it, so later calls to Add or Remove show up through
        /// a wrapper that was returned earlier.
        /// </summary>
        public ReadOnlyCollection<Material> Materials { get => new ReadOnlyCollection<Material>(materials); }

        /// <summary>
        /// Returns the first material that has this exact name (string Equals, which is
        /// case-sensitive and ordinal) with the given name type, or null if none has it.
        /// </summary>
        public Material this[string name, MaterialName.NameType nameType] { get => materials.FirstOrDefault(material => material.HasName(name, nameType)); }

        //-------------------- Material Management -----------------------------
        public void Add(Material material) {
            // The material is added and then linked to this library. Any exception is logged and
            // rethrown as a plain Exception that names the library, and the lock is released in
            // every case.
            materialsLock.EnterWriteLock();
            try {
                logger.Info("Adding material " + material?.Name + ".");
                materials.Add(material);
                material.ParentLibrary = this;
            } catch (Exception ex) {
                string messageStr = "Unable to add material " + material?.Name + " to library " + Name + ".";
                logger.Error(ex, messageStr);
                throw new Exception(messageStr, ex);
            } finally {
                materialsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The parameter hides the field, so the list is reached through this.materials. The
        /// ParentLibrary links are set before the whole sequence is appended.
        /// </summary>
        public void AddRange(IEnumerable<Material> materials) {
            materialsLock.EnterWriteLock();
            try {
                logger.Info("Adding materials.");
                foreach (Material material in materials)
                    material.ParentLibrary = this;
                this.materials.AddRange(materials);
            } catch (Exception ex) {
                string messageStr = "Unable to add materials to library " + Name + ".";
                logger.Error(ex, messageStr);
                throw new Exception(messageStr, ex);
            } finally {
                materialsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// A null material returns at once without taking the lock. List.Remove takes out only the
        /// first equal entry and does nothing if the material is absent, but ParentLibrary is
        /// cleared either way.
        /// </summary>
        public void Remove(Material material) {
            if (material == null)
                return;
            materialsLock.EnterWriteLock();
            try {
                logger.Info("Removing material " + material?.Name + ".");
                materials.Remove(material);
                material.ParentLibrary = null;
            } catch (Exception ex) {
                string messageStr = "Unable to remove material " + material?.Name + " to library " + Name + ".";
                logger.Error(ex, messageStr);
                throw new Exception(messageStr, ex);
            } finally {
                materialsLock.ExitWriteLock();
            }
        }

        //-------------------- Reading associations-----------------------------

        public bool IsCompatible(Reading reading) {
            // A library with NONE matches nothing. Otherwise one shared flag is enough: a library
            // flagged A|B and a reading flagged B give A|B & B = B, which is nonzero, so they are
            // compatible; a reading flagged only C gives 0, so it is not.
            if (Compatability == ReadingFlags.NONE) return false;
            else return (this.Compatability & reading.Flags) > 0;
        }



        //-------------------- Guess Management --------------------------------

        public void AssignParentLibraryToMaterials() {
            // Restores the back references after deserialization, since Material's GetObjectData
            // does not write ParentLibrary.
            foreach (Material material in Materials)
                material.ParentLibrary = this;
        }

        /// <summary>
        /// Finds the best matching materials in this library. Returns a list of
        /// <see cref="ReadingMaterialAssessment"/> or an empty list if no match was found.
        /// </summary>
        public async Task<List<ReadingMaterialAssessment>> GetBestMatchesAsync(Reading reading) {
            // Goes through the public GetBestMatches, so it uses the same minimum assessment of 0
            // as the overloads below.
            return await Task.Run(()=> { return GetBestMatches(reading); });
        }
        /// <summary>
        /// Finds the best matching materials in this library. Returns a list of
        /// <see cref="ReadingMaterialAssessment"/> or an empty list if no match was found.
        /// </summary>
        public async Task<List<ReadingMaterialAssessment>> GetBestMatchesAsync(Reading reading, CancellationToken cancellationToken) {
            // The token reaches only the matching work and not Task.Run, so a token that is
            // already cancelled still starts the delegate; the overload that takes both arguments
            // also passes the token to Task.Run.
            return await Task.Run(()=> { return getBestMatches(reading, 0, cancellationToken, null); });
        }

        public async Task<List<ReadingMaterialAssessment>> GetBestMatchesAsync(Reading reading, IProgress<float> progress) {
            // default gives a token that can never be cancelled; only progress is reported.
            return await Task.Run(()=> { return getBestMatches(reading, 0, default, progress); });
        }

        public async Task<List<ReadingMaterialAssessment>> GetBestMatchesAsync(Reading reading, CancellationToken cancellationToken, IProgress<float> progress) {
            return await Task.Run(()=> { return getBestMatches(reading, 0, cancellationToken, progress); }, cancellationToken);
        }

        /// <summary>
        /// Finds the best matching materials in this library. Returns a list of 
        /// <see cref="ReadingMaterialAssessment"/> or an empty list if no match was found.
        /// </summary>
        public List<ReadingMaterialAssessment> GetBestMatches(Reading reading) {
            // Public callers always get a minimum assessment of 0.
            return getBestMatches(reading, 0, default(CancellationToken), null);
        }

        /// <summary>
        /// Returns null when the reading has no top match name. Otherwise it tries, in this order,
        /// exact name equality, the is-contained score, the contains score, and fuzzy scores of at
        /// least 0.5, and last of all the best high-quality reading match.
        /// </summary>
        public MaterialNameAssessment GetMaterialFromTopMatch(Reading reading) {
            string topMatchName = getTopMatchName(reading);
            if (topMatchName == null) return null;
            // Passes -100 as the minimum assessment instead of the public 0, then keeps only the
            // candidates that are Material instances.
            List<Material> materials = getBestMatches(reading, -100, default, null)
                                            .Select(assessment => assessment.Material as Material)
                                            .Where(material => material != null)
                                            .ToList();

            // Every equal-name assessment carries the fixed score 2f. If more than one material
            // matches exactly, the first in match order is returned and a warning is logged.
            List<MaterialNameAssessment> perfectMatch = materials.SelectMany(material => material.GetMaterialNameEqualAssessments(topMatchName))
                                                                 .ToList();
            if (perfectMatch.Count == 1) return perfectMatch.First();
            else if (perfectMatch.Count > 1) {
                logger.Warn("More than one perfect name match while getting materials for the top match.");
                return perfectMatch.First();
            }
            // Each score is 0.6 + 0.4*(name length+2)/(value length+2). For a 2-character name and
            // a 6-character top match that is 0.6 + 0.4*4/8 = 0.8. The first one found is
            // returned, not the highest.
            List<MaterialNameAssessment> isContained = materials.SelectMany(material => material.GetMaterialNameIsContainedAssessments(topMatchName))
                                                                .ToList();
            if (isContained.Any()) return isContained.First();
            // Each score is (value length+2)/(name length+2). A 4-character top match against a
            // 10-character name gives 6/12 = 0.5. Again the first one found is returned.
            List<MaterialNameAssessment> contains = materials.SelectMany(material => material.GetMaterialNameContainsAssessments(topMatchName))
                                                             .ToList();
            if (contains.Any()) return contains.First();
            // Collects the CompareName scores of at least 0.5 and picks the highest of them.
            List<MaterialNameAssessment> fallback = new List<MaterialNameAssessment>();
            foreach (Material material in materials) {
                foreach (MaterialNameAssessment nameMatch in material.GetMaterialNameAssessments(topMatchName)) {
                    if (nameMatch.Assessment >= 0.5f) fallback.Add(nameMatch);
                }
            }
            MaterialNameAssessment result = fallback.OrderByDescending(materialNameAssessment => materialNameAssessment.Assessment).FirstOrDefault();
            if (result != null) return result;

            // Fall back to the best high quality match of the reading
            Material bestMaterial = getBestMatches(reading, 2, default, null).Where(assessment => assessment.Quality > 0.99f)
                                                           .OrderByDescending(assessment => assessment.Assessment)
                                                           .Select(assessmant => assessmant.Material)
                                                           .FirstOrDefault() as Material;
            // Used only when no name scored: the match comes from minimum assessment 2 and Quality
            // above 0.99, takes the material's first name (or type NONE), and gets score 0f to
            // show that no name matched.
            if (bestMaterial != null) {
                result = new MaterialNameAssessment(bestMaterial, bestMaterial.Names.FirstOrDefault()?.Name, bestMaterial.Names.FirstOrDefault()?.Type ?? MaterialName.NameType.NONE, 0f);
            }
            // Null if neither the name steps nor the quality fallback gave a result.
            return result;
        }

        /// <summary>
        /// Keeps the name assessments at or above cutoffThreshold (0.6667 by default) and returns
        /// them sorted from highest to lowest, limited to maximumSuggestions.
        /// </summary>
        public IEnumerable<MaterialNameAssessment> GetBestMaterialsByName(string nameToCompare, int maximumSuggestions = Int32.MaxValue, float cutoffThreshold = 0.6667f) {
            int numberOfPerfectMatches = 0;
            List<MaterialNameAssessment> materialNameAssessments = new List<MaterialNameAssessment>();
            foreach (Material material in Materials) {
                foreach (MaterialNameAssessment assessment in material.GetMaterialNameAssessments(nameToCompare)) {
                    if (assessment.Assessment >= cutoffThreshold)
                        materialNameAssessments.Add(assessment);
                    if (assessment.Assessment == 1f)
                        numberOfPerfectMatches++;
                    // Counts scores of exactly 1f. The break ends only the loop over the current
                    // material's names, and the outer loop goes on to the next material.
                    if (numberOfPerfectMatches == maximumSuggestions) break;
                }
            }
            return materialNameAssessments.OrderByDescending(materialNameAssessment => materialNameAssessment.Assessment).Take(maximumSuggestions);
        }

        //-------------------- Data Splitter Hints -----------------------------
        public IEnumerable<MaterialNameAssessment> GetMaterialsWhereNameContains(string value, int maximumSuggestions = int.MaxValue) {
            // The results are neither locked nor sorted; they keep material order and carry the
            // (value+2)/(name+2) score.
            return materials.SelectMany(material => material.GetMaterialNameContainsAssessments(value)).Take(maximumSuggestions);
        }

        public IEnumerable<MaterialNameAssessment> GetMaterialsWhereNameIsContained(string value, int maximumSuggestions = int.MaxValue) {
            return materials.SelectMany(material => material.GetMaterialNameIsContainedAssessments(value)).Take(maximumSuggestions);
        }

        public IEnumerable<MaterialNameAssessment> GetMaterialWhereNameEquals(string value) {
            // Every result carries the fixed score 2f.
            return materials.SelectMany(material => material.GetMaterialNameEqualAssessments(value));
        }

        //-------------------- Serialization -----------------------------------
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            logger.Trace("Entered GetObjectData!");
            // The keys, including "Compatability" and the lower-case "materials", must match the
            // switch in the deserialization constructor exactly.
            info.AddValue("Name", Name);
            info.AddValue("Version", Version);
            info.AddValue("Compatability", Compatability);
            info.AddValue("materials", materials);
        }

        public void GetSerializedData(Stream stream) {
            // Writes the whole object graph, materials included, through GetObjectData. The
            // SerializationBinder below is set as the formatter's Binder, so it takes part in
            // resolving types.
            BinaryFormatter formatter = new BinaryFormatter();

            var binder = new SerializationBinder();
            formatter.Binder = binder;

            formatter.Serialize(stream, this);
        }

        public static MaterialLibrary FromSerializedData(Stream stream) {
            BinaryFormatter formatter = new BinaryFormatter();

            var binder = new SerializationBinder();
            formatter.Binder = binder;

            // Rewinds before reading, so the stream must be seekable, and data is always read from
            // the start whatever the current position is.
            stream.Position = 0;
            MaterialLibrary library = (MaterialLibrary)formatter.Deserialize(stream);

            // Needed because the materials come back with no ParentLibrary.
            library.AssignParentLibraryToMaterials();
            return library;
        }
        //--------------------- Implementation of private methods --------------

        /// <summary>
        /// Finds the best matching materials in this library. Returns a list of 
        /// <see cref="ReadingMaterialAssessment"/> with assessment values greater or equal to 
        /// minAssessment or an empty list if no match was found.
        /// </summary>
        private List<ReadingMaterialAssessment> getBestMatches(Reading reading, int minAssessment, CancellationToken cancellationToken, IProgress<float> progress) {
            // Returns null, not an empty list, for a null reading, an incompatible reading, an
            // exception or a lock timeout, so callers have to check for null.
            if (reading == null) {
                logger.Error("Cannot get best matches of a NULL reading.");
                return null;
            }

            if (!IsCompatible(reading)) {
                logger.Info("Reading with storage id {0} (#{1} from {2}) is not compatible to library {3}", reading.StorageId.HasValue ? reading.StorageId.Value.ToString() : "NULL",
                                                                                                           reading.Number,
                                                                                                           reading.SerialNumber ?? "NULL",
                                                                                                           Name ?? "NULL");
                return null;
            }
            // Waits up to LOCK_TIMEOUT_MS (5000 ms) while a writer such as Add holds the lock, and
            // gives up with null after that.
            if (materialsLock.TryEnterReadLock(LOCK_TIMEOUT_MS)) {
                try {
                    logger.Trace("Checking library {0} for reading with storage id {1} (#{2} from {3}).", Name, reading.StorageId.HasValue ? reading.StorageId.Value.ToString() : "NULL",
                                                                                                           reading.Number, reading.SerialNumber);
                    // The read-only wrapper over the live list is passed on, together with the
                    // minimum assessment, the token and the progress sink.
                    return Materials.GetBestMatches(reading, minAssessment, cancellationToken, progress);
                } catch (Exception ex) {
                    logger.Error(ex, $"Error getting material matches for reading number {reading?.Number} from {reading?.SerialNumber}");
                    return null;
                } finally {
                    // The read lock is released before the closing trace is written, whether the
                    // call returned normally or failed.
                    materialsLock.ExitReadLock();
                    logger.Trace("Finished checking library {0} for reading with storage id {1} (#{2} from {3}).", Name, reading.StorageId, reading.Number, reading.SerialNumber);
                }
            } else {
                logger.Error("Unable to acquire read lock to check library {0} for reading with storage id {1} (#{2} from {3}).", Name, reading.StorageId, reading.Number, reading.SerialNumber);
                return null;
            }
        }
        
        /// <summary>
        /// Returns the name of the reading's top match, or null when the reading is null,
        /// incompatible or has no usable match data.
        /// </summary>
        private string getTopMatchName(Reading reading) {
            if (reading == null) {
                logger.Error("Cannot get materials for the top match of a NULL reading.");
                return null;
            }

            if (!IsCompatible(reading)) {
                logger.Info("Reading with storage id {0} (#{1} from {2}) is not compatible to library {3}", reading.StorageId.HasValue ? reading.StorageId.Value.ToString() : "NULL",
                                                                                                           reading.Number,
                                                                                                           reading.SerialNumber ?? "NULL",
                                                                                                           Name ?? "NULL");
                return null;
            }

            // NUMBER_OF_MATCHES must exist. Its value is unboxed straight to int, so it must have
            // been stored as a boxed int.
            if (reading.TryGetData(DataEntryId.NUMBER_OF_MATCHES, out DataEntry resNumMatchesNode)) {
                int numberOfMatches = (int)resNumMatchesNode.Value;
                // For FenXT devices the preferred match name wins even when the count is 0. A null
                // value becomes "", which callers treat as a name because only null stops them.
                if (reading.DeviceType == DeviceType.FenXT && reading.TryGetData(DataEntryId.FENXT_PREFERRED_MATCH_NAME, out DataEntry matchNameNode)) {
                    return matchNameNode?.Value?.ToString() ?? "";
                } else if (numberOfMatches > 0 && reading.Data.TryGetEntry(DataEntryId.MATCH_NAMES, 0, out DataEntry nameValueNode)) {
                    return (string)nameValueNode.Value;
                } else {
                    logger.Info("Reading with storage id {0} (#{1} from {2}) top match not found.", reading.StorageId?.ToString() ?? "NULL", reading.Number, reading.SerialNumber ?? "NULL");
                    return null;
                }
            } else {
                logger.Info("Reading with storage id {0} (#{1} from {2}) has no matches.", reading.StorageId?.ToString() ?? "NULL", reading.Number, reading.SerialNumber ?? "NULL");
                return null;
            }
        }
    }
}
