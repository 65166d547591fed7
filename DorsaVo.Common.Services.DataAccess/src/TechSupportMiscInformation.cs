/*
 * Gathers machine, process, operating system and database facts for a tech-support view, each
 * exposed as a read-only property grouped by a Category attribute. A property reads its source on
 * first access and caches the result in a backing field. Later reads return that snapshot until
 * Refresh clears the fields. The database properties go through DataAccess.Singleton's persistence
 * layer and fetch only while ShowDatabaseInformation is true. Memory figures and the OS name come
 * from one shared ComputerInfo; the other facts come from Environment and helper classes.
 */
using System;
using Microsoft.VisualBasic.Devices;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Xpo;
using ComputerInfo = Microsoft.VisualBasic.Devices.ComputerInfo;
using Environment = System.Environment;

namespace DorsaVo.Common.Services {
    public class TechSupportMiscInformation
    {
        /// <summary>
        /// Created once in the constructor and reused by the memory and OSName properties. Refresh
        /// keeps this instance and only clears the strings read from it, so the next read asks it
        /// again.
        /// </summary>
        private ComputerInfo computerInfo;
        private string clrVersion;

        public TechSupportMiscInformation()
        {
            computerInfo = new ComputerInfo();
            // Defaults to true, so a new instance queries the database on the first read of any
            // Database property. Set it false before reading to keep those properties from
            // touching the persistence layer.
            ShowDatabaseInformation = true;
        }

        public bool ShowDatabaseInformation { get; set; }
        private string commandLine;
        private string computerName;
        private string connectionString;
        private string databaseAlias;
        private string databaseSchemaVersion;
        private string databaseServerType;
        private string expectedDatabaseSchemaVersion;
        private string memoryAvailablePhysical;
        private string memoryAvailableVirtual;
        private string memoryTotalPhysical;
        private string memoryTotalVirtual;
        private string memoryWorkingSet;
        private string osName;
        private string osPlatform;
        private string osServicePack;
        private string osVersion;
        private int processorCount;
        private string processorName;
        private string processorSpeed;
        private string systemDirectory;
        private string userDomainName;
        private string userName;
        /// <summary>
        /// Starts as an empty string rather than null, which the IsNullOrEmpty check treats the
        /// same way. It is the one cache Refresh leaves alone, and a process's bitness does not
        /// change while it runs.
        /// </summary>
        string runningAsPlatform = string.Empty;

        [System.ComponentModel.Category("Environment")]
        public string RunningAsPlatform
        {
            get
            {
                if (string.IsNullOrEmpty(runningAsPlatform))
                {
                    // Any false result from OperatingSystemHelper.ProcessIsX64 gives the x86
                    // label; there is no third case.
                    if (OperatingSystemHelper.ProcessIsX64())
                    {
                        runningAsPlatform = "x64 (64-bit)";
                    }
                    else
                    {
                        runningAsPlatform = "x86 (32-bit)";
                    }
                }

				return runningAsPlatform;
            }
        }

        [System.ComponentModel.Category("Environment")]
        public string CLRVersion
        {
            get
            {
                // The empty-or-null test is the cache sentinel throughout this class. A source
                // that returns an empty string is asked again on every read rather than cached.
                if (string.IsNullOrEmpty(clrVersion))
                {
                    clrVersion = System.Environment.Version.ToString();
        }
				return clrVersion;
			}
		}
        [System.ComponentModel.Category("Environment")]
        public string CommandLine
        {
            get
            {
                if (string.IsNullOrEmpty(commandLine))
                {
                    // Environment.CommandLine holds the full command line of this process,
                    // including the program path, and is cached verbatim.
                    commandLine = Environment.CommandLine;
                }
				return commandLine;
			}
		}

        [System.ComponentModel.Category("Environment")]
        public string ComputerName
        {
            get
            {
                if (string.IsNullOrEmpty(computerName))
                {
                    computerName = Environment.MachineName;
        }
				return computerName;
			}
		}
		
        [System.ComponentModel.Category("Database")]
        public string ConnectionString
        {
            get
            {
                // When ShowDatabaseInformation is false the fetch is skipped and the field is
                // returned as it stands. That is null if nothing was fetched earlier, or the last
                // value cached while the flag was true.
                if (ShowDatabaseInformation)
                {
                    if (string.IsNullOrEmpty(connectionString))
                    {
                        connectionString = DataAccess.Singleton.PersistenceLayer().ConnectionString;
                    }
                }
                return connectionString;
            }
		}
		
        [System.ComponentModel.Category("Database")]
        public string DatabaseAlias
        {
            get
            {
                if (ShowDatabaseInformation)
                {
                    if (string.IsNullOrEmpty(databaseAlias))
                    {
                        databaseAlias = DataAccess.Singleton.PersistenceLayer().DataAlias;
                    }
                }
                return databaseAlias;
            }
		}
        [System.ComponentModel.Category("Database")]
        public string DatabaseSchemaVersion
        {
            get
            {
                if (ShowDatabaseInformation)
                {
                    if (string.IsNullOrEmpty(databaseSchemaVersion))
                    {
                        // Schema versions are read once. If the database changes while this object
                        // lives, this keeps the old value until Refresh, so call Refresh before
                        // comparing it again with ExpectedDatabaseSchemaVersion.
                        databaseSchemaVersion = DataAccess.Singleton.PersistenceLayer().GetDataSchemaVersion();
                    }
                }
                return databaseSchemaVersion;
            }
		}
        [System.ComponentModel.Category("Database")]
        public string DatabaseServerType
        {
            get
            {
                if (ShowDatabaseInformation)
                {
                    if (string.IsNullOrEmpty(databaseServerType))
                    {
                        // Reads through the ConnectionString property rather than the field, so
                        // the first read here also fills the connectionString cache. The flag is
                        // already known true at this point, so that property fetches if needed.
                        databaseServerType = ConnectionStringHelper.DatabaseServerName(ConnectionString);
                    }
                }
                return databaseServerType;
            }
		}
        [System.ComponentModel.Category("Database")]
        public string ExpectedDatabaseSchemaVersion
        {
            get
            {
                if (ShowDatabaseInformation)
                {
                    if (string.IsNullOrEmpty(expectedDatabaseSchemaVersion))
                    {
                        expectedDatabaseSchemaVersion = DataAccess.Singleton.PersistenceLayer().GetExpectedDataSchemaVersion();
                    }
                }
                return expectedDatabaseSchemaVersion;
            }
		}

        [System.ComponentModel.Category("Hardware")]
        public string MemoryAvailablePhysical
        {
            get
            {
                if (string.IsNullOrEmpty(memoryAvailablePhysical))
                {
                    // The "#,##0" format writes the byte count with group separators and no
                    // decimals; 8589934592 becomes "8,589,934,592" under a culture using commas.
                    // The snapshot is taken on first read and does not follow later changes in
                    // free memory until Refresh.
                    memoryAvailablePhysical = computerInfo.AvailablePhysicalMemory.ToString("#,##0");
                }
				return memoryAvailablePhysical;
			}

		}

        [System.ComponentModel.Category("Hardware")]
        public string MemoryAvailableVirtual
        {
            get
            {
                if (string.IsNullOrEmpty(memoryAvailableVirtual))
                {
                    memoryAvailableVirtual = computerInfo.AvailableVirtualMemory.ToString("#,##0");
                }
				return memoryAvailableVirtual;
			}

		}

        [System.ComponentModel.Category("Hardware")]
        public string MemoryTotalPhysical
        {
            get
            {
                if (string.IsNullOrEmpty(memoryTotalPhysical))
                {
                    memoryTotalPhysical = computerInfo.TotalPhysicalMemory.ToString("#,##0");
        }
				return memoryTotalPhysical;
			}
		}
        [System.ComponentModel.Category("Hardware")]
        public string MemoryTotalVirtual
        {
            get
            {
                if (string.IsNullOrEmpty(memoryTotalVirtual))
                {
                    memoryTotalVirtual = computerInfo.TotalVirtualMemory.ToString("#,##0");
                }
				return memoryTotalVirtual;
            }

        }
        [System.ComponentModel.Category("Hardware")]
        public string MemoryWorkingSet
        {
            get
            {
                if (string.IsNullOrEmpty(memoryWorkingSet))
                {
                    // Environment.WorkingSet is this process's working set in bytes, not a
                    // machine-wide figure like the ComputerInfo values above. It is formatted the
                    // same way.
                    memoryWorkingSet = Environment.WorkingSet.ToString("#,##0");
                }
				return memoryWorkingSet;
			}

		}
        [System.ComponentModel.Category("Environment")]
        public string OSName
        {
            get
            {
                if (string.IsNullOrEmpty(osName))
                {
                    // OSFullName comes from the shared ComputerInfo, while OSVersion, OSPlatform
                    // and OSServicePack come from Environment.OSVersion, so the name and the
                    // version are read from separate sources.
                    osName = computerInfo.OSFullName;
                }
				return osName;
			}
		}
        [System.ComponentModel.Category("Environment")]
        public string OSPlatform
        {
            get
            {
                if (string.IsNullOrEmpty(osPlatform))
                {
                    osPlatform = Environment.OSVersion.Platform.ToString();
                }
                return osPlatform;
            }

        }
        [System.ComponentModel.Category("Environment")]
        public string OSServicePack
        {
            get
            {
                if (string.IsNullOrEmpty(osServicePack))
                {
                    osServicePack = Environment.OSVersion.ServicePack;
                }
                return osServicePack;
            }

        }
        [System.ComponentModel.Category("Environment")]
        public string OSVersion
        {
            get
            {
                if (string.IsNullOrEmpty(osVersion))
                {
                    osVersion = Environment.OSVersion.VersionString;
                }
				return osVersion;
                }
		}

        [System.ComponentModel.Category("Hardware")]
        public int ProcessorCount
        {
            get
            {
                // An int field cannot be null, so zero or below marks the uncached state. Refresh
                // resets it to 0 to force a new read of Environment.ProcessorCount.
                if (processorCount <= 0)
                {
                    processorCount = Environment.ProcessorCount;
        }
				return processorCount;
			}

		}

        [System.ComponentModel.Category("Hardware")]
        public string ProcessorName
        {
            get
            {
                if (string.IsNullOrEmpty(processorName))
                {
                    processorName = CpuHelper.GetProcessorName();
        }
				return processorName;
				}
		}

        [System.ComponentModel.Category("Hardware")]
        public string ProcessorSpeed
        {
            get
            {
                if (string.IsNullOrEmpty(processorSpeed))
                {
                    // The cached string includes the " GHz" suffix, so a helper result of 3.2 is
                    // stored and shown as "3.2 GHz". The number's text follows the current
                    // culture.
                    processorSpeed = string.Format("{0} GHz", CpuHelper.GetCpuSpeedInGHz());
                }
				return processorSpeed;
			}

		}

        [System.ComponentModel.Category("Environment")]
        public string SystemDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(systemDirectory))
                {
                    systemDirectory = Environment.SystemDirectory;
        }
				return systemDirectory;
			}
		}
        [System.ComponentModel.Category("Environment")]
        public string UserDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(userDomainName))
                {
                    userDomainName = EnvironmentHelper.UserDomainName;
                }
                return userDomainName;
            }

        }

        [System.ComponentModel.Category("Environment")]
        public string UserName
        {
            get
            {
                // The user name is cached once, so after a change of account or domain the old
                // name stays until Refresh.
                if (string.IsNullOrEmpty(userName))
                {
                    userName = Environment.UserName;
        }
				return userName;
			}
		}

        /// <summary>
        /// This refreshes the cached values in case something changed, such as the computer's comp name or username if there was a domain switch
        /// </summary>
        public void Refresh()
        {
            // Sets each string cache to null, and the getters' IsNullOrEmpty checks then re-query
            // their sources on the next read. ShowDatabaseInformation and computerInfo are left as
            // they are.
            clrVersion = null;
            commandLine = null;
            computerName = null;
            connectionString = null;
            databaseAlias = null;
            databaseSchemaVersion = null;
            databaseServerType = null;
            expectedDatabaseSchemaVersion = null;
            memoryAvailablePhysical = null;
            memoryAvailableVirtual = null;
            memoryTotalPhysical = null;
            memoryTotalVirtual = null;
            memoryWorkingSet = null;
            osName = null;
            osPlatform = null;
            osServicePack = null;
            osVersion = null;
            processorName = null;
            processorSpeed = null;
            systemDirectory = null;
            userDomainName = null;
            userName = null;

            // Zero rather than null because the field is an int; ProcessorCount treats any value
            // of zero or below as unread.
            processorCount = 0;
        }
	}
}
