// Two libraries that the files import both hold a NotNull attribute; the files mean the user interface library's.
global using NotNullAttribute = Applications.SciencesAppsShared.InfrastructureWpf.Annotations.NotNullAttribute;
