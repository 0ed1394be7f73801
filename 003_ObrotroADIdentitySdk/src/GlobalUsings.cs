// The status and scoped-object enums the snap-in names are 001's data-model enums (the service's own
// types), joined here by alias.
global using AdIdentityStatus = Obrotro.ADIdentity.DataModel.ADIdentityStatus;
global using ScopedObjectType = Obrotro.ADIdentity.DataModel.ScopedObjectType;
global using IdentityProviderType = Obrotro.ADIdentity.DataModel.IdentityProviderType;
// Commands name the local directory operations as ComputerAccount.Abstraction.
global using ComputerAccount = Obrotro.ADIdentity.Logic.Utilities.ComputerAccount;
